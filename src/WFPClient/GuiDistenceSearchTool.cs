/*
 * Runs a map tool that searches indicator values along a tunnel's direction. Every window the tool
 * opens shares one message path created in the constructor. CreateMore builds a feature selector
 * over the current map and shows a tunnel-and-indicator selector form. When the message path
 * reports a search result, the tool opens a chart result window in dig-distance mode. Closing
 * either window clears the map selection made through the feature selector.
 */
using IXVOTEC.MSRP.ZipName;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.WFPCommon;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.SystemConfig;
using System.Drawing;
using IXVOTEC.MSRP.BaseCommandAndTool;
using IXVOTEC.MSRP.KJACommon;
using FlexCell;
using IXVOTEC.MSRP.ServerCommon;

namespace IXVOTEC.MSRP.WFPClient
{
    public class GuiDistenceSearchTool : BaseTool
    {
        #region Fileds

        private string m_strCaption = "沿巷道方向指标查询";
        private string m_strName = "GuiDistenceSearchTool";
        /// <summary>
        /// Created once per tool instance and passed to the work face manager, the feature selector
        /// and every form opened here, so they all raise and receive events on the same channel.
        /// </summary>
        private IGuiCaculateMessagePath m_MessagePath;
        private WKFaceManager m_WKFaceManager;
        private FeatureSelector m_FeatureSelector;
        #endregion

        #region plublic methods
        public GuiDistenceSearchTool()
        {
            m_MessagePath = new GuiCaculateMessagePath();
            m_WKFaceManager = new WKFaceManager(m_MessagePath);
            // Subscribed in the constructor so a search result is handled even if it arrives
            // before any form is shown.
            m_MessagePath.ON_GuiSearchResultReceived +=
                    new EVENT_GuiSearchResultReceiver(FunOnCaculateReusltReceived);
        }

        #endregion


        #region override methods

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
                return 8;
            }
        }

        public override string ClassName
        {
            get
            { return this.m_strName; }
        }

        public override string Name
        {
            get { return m_strName; }
        }

        public override bool IsAddToToolBar
        {
            get
            {
                return true;
            }
        }

        public override bool IsMutexWithOther
        {
            get
            {
                return false;
            }
        }

        public override System.Drawing.Bitmap GetBitmap
        {
            get
            {
                return WFPClientRes.沿巷道掘进维度显示Bmp;
            }
        }

        public override void CreateMore()
        {
            try
            {
                //选择器初始化。
                m_FeatureSelector = new FeatureSelector(m_MessagePath, this.m_pMap);
                //初始化掘进位置探测器对话框。
                FrmTunlAndGuiSelector frmThis = new FrmTunlAndGuiSelector();
                // Attached before Show so that closing the selector always clears the selection.
                frmThis.FormClosed += new FormClosedEventHandler(FunOnTunlSelectFormClosing);
                frmThis.FunInitFormParameter(m_MessagePath);
                frmThis.Show();
            }
            catch
            { }
        }

        #endregion

        #region Private Metods

        private void FunOnCaculateReusltReceived(GuiWKFaceBaseInfo pWKFaceRelationInfo)
        {
            try
            {
                // A result with no indicator entries opens no window; any exception is swallowed
                // and nothing is shown.
                if (pWKFaceRelationInfo.ProGuiInfoCol.Count > 0)
                {
                    // In ItemDugInfo mode the result window charts indicators against dig length,
                    // and a click on a chart point looks up the dig record at that X value.
                    FrmSearchChartResult frmActive = new FrmSearchChartResult(m_MessagePath,
                                        pWKFaceRelationInfo, EnumGALType.ItemDugInfo);
                    frmActive.FormClosing += new FormClosingEventHandler(FunOnFormClosing);
                    frmActive.Show();
                }
            }
            catch { }
        }

        private void FunOnTunlSelectFormClosing(object sender, FormClosedEventArgs e)
        {
            m_FeatureSelector.FunClearThisSelection();
        }
        private void FunOnFormClosing(object sender, FormClosingEventArgs e)
        {
            m_FeatureSelector.FunClearThisSelection();
        }
        #endregion
    }
}
