/*
 * A map tool whose CreateMore opens a tunnel and working-face selector form for the current map
 * and builds a feature selector to go with it. When that form closes, the selection is cleared.
 * Search results come back through the event on m_MessagePath, and each non-empty result opens a
 * chart window along the time dimension. The same message path instance is handed to the manager,
 * the selector and both forms. CreateMore must run before the close handler can fire, because it
 * is what creates m_FeatureSelector.
 */
using IXVOTEC.MSRP.BaseCommandAndTool;

using ESRI.ArcGIS.SystemUI;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using System.Drawing;
namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 沿时间指标查询工具
    /// </summary>
    public class GuiTimeSearchTool : BaseTool
    {
        private IGuiCaculateMessagePath m_MessagePath;
        private WKFaceManager m_WKFaceManager;
        /// <summary>
        /// Null until CreateMore runs, and replaced on each call, so the close handler clears only
        /// the latest selector's selection.
        /// </summary>
        private FeatureSelector m_FeatureSelector;
        #region
        private string m_strCaption = "沿时间指标查询";
        private string m_strName = "GuiTimeSearchTool";
        public override int Bitmap 
        {
            get
            {
                return base.Bitmap;
            }
        }
        public override string Caption
        {
            get
            {
                return m_strCaption;
            }
        }
        public override int CmdIndex
        {
            get
            {
                return 7;
            }
        }
        public override string ClassName
        {
            get
            {
                return m_strName;
            }
        }
        public override string Name
        {
            get
            {
                return m_strName;
            }
        }
        public override bool IsAddToToolBar
        {
            get
            {
                return true;
            }
        }
        #endregion

        public override bool IsMutexWithOther
        {
            get
            {
                return false;
            }
        }
        public override Bitmap GetBitmap
        {
            get
            {
                return WFPClientRes.沿时间维度显示Bmp;
            }
        }
        public GuiTimeSearchTool()
        {
            m_MessagePath = new GuiCaculateMessagePath();
            m_WKFaceManager = new WKFaceManager(m_MessagePath);
            // Subscribed once per tool instance, so every result event raised on this path opens
            // its own result window.
            m_MessagePath.ON_GuiSearchResultReceived += new EVENT_GuiSearchResultReceiver(
                this.FunOnCaculateReusltReceived);
        }
        private void FunOnCaculateReusltReceived(GuiWKFaceBaseInfo pWKFaceRelationInfo)
        {
            try
            {
                // Results with an empty ProGuiInfoCol are dropped without opening a window, and
                // the empty catch means no error while building or showing the form reaches the
                // event raiser.
                if (pWKFaceRelationInfo.ProGuiInfoCol.Count > 0)
                {
                    FrmSearchChartResult pTreeResult = new FrmSearchChartResult(m_MessagePath, pWKFaceRelationInfo, EnumGALType.ItemTime);
                    pTreeResult.Show();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 打开选择窗口，并在此之前 
        /// 初始化数据集触发对象，
        /// </summary>
        public override void CreateMore()
        {
            // Built from m_pMap, which this class never assigns.
            m_FeatureSelector = new FeatureSelector(m_MessagePath, m_pMap);
            FrmTunlAndGuiSelector pGuiSelector = new FrmTunlAndGuiSelector(m_MessagePath);
            // The handler is attached before Show, so closing the form always reaches the
            // selection clearing.
            pGuiSelector.FormClosed += new FormClosedEventHandler(this.FunOnTunlSelectFormClosing);
            pGuiSelector.FunInitFormParameter(m_MessagePath);
            pGuiSelector.Show();
        }
        
        private void FunOnTunlSelectFormClosing(object sender, FormClosedEventArgs e)
        {
            // Depends on m_FeatureSelector having been assigned in CreateMore, which always runs
            // before this form exists.
            m_FeatureSelector.FunClearThisSelection();
        }
    }
}
