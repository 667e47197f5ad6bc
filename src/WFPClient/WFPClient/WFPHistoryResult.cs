/*
 * Menu command that opens a window of historical work-face warning results for the current map,
 * after checking that the map holds at least one layer. The other overrides give the framework its
 * order, caption, names, exclusivity and icon, and the caption also appears in the warning shown
 * when no layers are loaded.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.BaseCommandAndTool;

namespace IXVOTEC.MSRP.WFPClient
{
    public class WFPHistoryResult : BaseCommand
    {
        #region 继承函数

        public override void CreateMore()
        {
            // Both a missing map and a map with zero layers stop here with a warning, because the
            // result window is built from m_pMap.
            if (m_pMap == null || m_pMap.LayerCount == 0)
            {
                MessageBox.Show("使用\"" + this.Caption + "\"必须先打开地图图层",
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            frmHistoryWFPResult pResult = new frmHistoryWFPResult(m_pMap);
            // Show with an owner opens the window modeless and keeps it above the parent form; the
            // command returns at once, and each run creates a new window.
            pResult.Show(m_ParentForm);
        }

        #endregion

        #region 重载函数

        /// <summary>
        /// 命令的顺序号
        /// </summary>
        public override int CmdIndex
        {
            get { return 9; }
        }
        /// <summary>
        /// 命令的标题
        /// </summary>
        public override string Caption
        {
            get { return "工作面历史预警结果"; }
        }
        /// <summary>
        /// 类名
        /// </summary>
        public override string ClassName
        {
            get { return "WFPHistoryResult"; }
        }
        /// <summary>
        /// 命令的名字
        /// </summary>
        public override string Name
        {
            get { return "WFPHistoryResult"; }
        }

        /// <summary>
        /// 判断是否和其他命令是互斥的，如果是true，则和其他同一菜单中的互斥
        /// </summary>
        public override bool IsMutexWithOther
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// 命令上的图标
        /// </summary>
        public override System.Drawing.Bitmap GetBitmap
        {
            get { return IXVOTEC.MSRP.WFPClient.WFPClientRes.浏览历史预警结果; }
        }
        #endregion
    }
}
