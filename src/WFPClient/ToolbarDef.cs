/*
 * Declares a fixed toolbar for the ArcGIS command framework. The host reads ItemCount, then calls
 * GetItemInfo once per position to get the ID of the command class placed there, in the order of
 * the CItemIDs array.
 */
using System;
using ESRI.ArcGIS.SystemUI;
using SubSystems.SubSystemManager;

namespace IXVOTEC.MSRP.WFPClient
{
    public class ToolbarDef : IToolBarDef
    {
        //工具条上的命令类，按 CmdIndex 排列
        private static readonly string[] CItemIDs = { "IXVOTEC.MSRP.WFPClient.BaseGuiDefine", "IXVOTEC.MSRP.WFPClient.GuiQulValueDefine", "IXVOTEC.MSRP.WFPClient.GuiQunValueDefine", "IXVOTEC.MSRP.WFPClient.WorkFaceGuiDefine", "IXVOTEC.MSRP.WFPClient.BoreInfoMaintainer", "IXVOTEC.MSRP.WFPClient.DugFaceForecastSheet", "IXVOTEC.MSRP.WFPClient.CoalFaceForecastSheet", "IXVOTEC.MSRP.WFPClient.WorkFaceHisthorySheet", "IXVOTEC.MSRP.WFPClient.WFPHistoryResult", "IXVOTEC.MSRP.WFPClient.PrewarningDataSheetInput" };

        #region IToolBarDef 成员

        public string Caption
        {
            get
            {
                return "工作面预警";
            }
        }

        /// <summary>
        /// pos indexes CItemIDs directly, so valid positions are 0 to ItemCount - 1 (0 to 9 for the
        /// ten IDs); any other value throws IndexOutOfRangeException.
        /// </summary>
        public void GetItemInfo(int pos, IItemDef itemDef)
        {
            itemDef.ID = CItemIDs[pos];
        }

        public int ItemCount
        {
            get
            {
                return CItemIDs.Length;
            }
        }

        public string Name
        {
            get
            {
                return "IToolBarDef";
            }
        }

        #endregion
    }
}
