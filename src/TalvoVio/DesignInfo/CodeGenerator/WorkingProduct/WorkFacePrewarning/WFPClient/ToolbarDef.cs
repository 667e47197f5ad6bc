using System;
using ESRI.ArcGIS.SystemUI;
using SubSystems.SubSystemManager;

namespace IXVOTEC.MSRP.WFPClient
{
    public class ToolbarDef : IToolBarDef
    {

        #region IToolBarDef 成员

        public string Caption
        {
            get
            {
                return "工作面预警";
            }
        }

        public void GetItemInfo(int pos, IItemDef itemDef)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int ItemCount
        {
            get
            {
                return 9;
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
