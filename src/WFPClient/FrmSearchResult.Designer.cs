using System;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using FlexCell;
using IXVOTEC.MSRP.KJACommon;
using System.Drawing;

namespace IXVOTEC.MSRP.WFPClient
{
    internal class FrmSearchChartResult : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private ToolStripContainer toolStripContainer1;
        private TabControl TbControlGuiInfo;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.TbControlGuiInfo = new System.Windows.Forms.TabControl();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.TbControlGuiInfo);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(805, 444);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(805, 469);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // TbControlGuiInfo
            // 
            this.TbControlGuiInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TbControlGuiInfo.Location = new System.Drawing.Point(0, 0);
            this.TbControlGuiInfo.Name = "TbControlGuiInfo";
            this.TbControlGuiInfo.SelectedIndex = 0;
            this.TbControlGuiInfo.Size = new System.Drawing.Size(805, 444);
            this.TbControlGuiInfo.TabIndex = 1;
            // 
            // FrmSearchChartResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(805, 469);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmSearchChartResult";
            this.Text = "FrmSearchResult";
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private Field

        private IGuiCaculateMessagePath m_MessagePath;
        private GuiWKFaceBaseInfo m_SelectedWKFaceInfo;
        private GuiAnalysisToolStrip m_ToolStrip;
        private EnumGALType m_GALType;
        #endregion

        #region Public methods

        public FrmSearchChartResult(IGuiCaculateMessagePath pMessagePath,
            GuiWKFaceBaseInfo pWKFaceBaseInfo,EnumGALType pGALType)
        {
            InitializeComponent();
            m_MessagePath = pMessagePath;
            m_SelectedWKFaceInfo = pWKFaceBaseInfo;
            m_GALType = pGALType;
            FunInitControl(m_SelectedWKFaceInfo);
            toolStripContainer1.TopToolStripPanel.Controls.Add(m_ToolStrip);
            m_MessagePath.ON_PrintDataSended +=new EVENT_PrintDataGeter(FunOnPrintDataSended);
        }

        private object FunOnPrintDataSended(EnumGuiDataType pItemDataType)
        {
            try
            {
                GuiInfoDispPage pGuiPage = (GuiInfoDispPage)TbControlGuiInfo.SelectedTab;
                string strTag = "";
                if (m_GALType == EnumGALType.ItemDugInfo)
                {
                    strTag = "掘进距离 - ";
                }
                else
                {
                    strTag="时间 - ";
                }
                strTag = strTag + pGuiPage.ProRelationGuiInfo.GuiChName + "(" 
                    + pGuiPage.ProRelationGuiInfo.GuiEnName + ")";
                if (pItemDataType == EnumGuiDataType.ItemDataTable)
                {
                    pGuiPage.ProDataGridView.Tag = strTag;
                    return pGuiPage.ProDataGridView;
                }
                else
                {
                    return pGuiPage.ProChart;
                }
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Private methods

        private void FunInitControl(GuiWKFaceBaseInfo pWKFaceBaseInfo)
        {
            try
            {
                if (m_ToolStrip == null)
                {
                    m_ToolStrip = new GuiAnalysisToolStrip(m_MessagePath, pWKFaceBaseInfo);
                    m_ToolStrip.ON_TunnlTypeSelectChanged +=new EVENT_TunnlTypeSelectChanged(FunOnTunnlTypeSelectedChange);
                }
                this.Text = "工作面:" + pWKFaceBaseInfo.WorkFaceName;
                TbControlGuiInfo.TabPages.Clear();
                for (int i = 0; i < pWKFaceBaseInfo.ProGuiInfoCol.Count; i++)
                {
                    WKFaceRelationGuidInfo pGuiInfo = (WKFaceRelationGuidInfo)pWKFaceBaseInfo.ProGuiInfoCol.GetByIndex(i);
                    GuiInfoDispPage pNewGuiInfoPage = new GuiInfoDispPage(pGuiInfo, m_MessagePath, pWKFaceBaseInfo,m_GALType);
                    if (m_GALType == EnumGALType.ItemDugInfo)
                    {
                        pNewGuiInfoPage.ProChart.FunAddGuiDugInfoToChart(pGuiInfo, pWKFaceBaseInfo.ProDugInfoCol);
                        pNewGuiInfoPage.ProDataGridView.DataSource = pNewGuiInfoPage.ProChart.ProGuiTable;
                    }
                    else
                    {
                        pNewGuiInfoPage.ProChart.FunAddTimeDataToChart(pGuiInfo);
                        pNewGuiInfoPage.ProDataGridView.DataSource = pNewGuiInfoPage.ProChart.ProGuiTable;
                    }
                    pNewGuiInfoPage.ProChart.ON_ChartSeriseClicked+=new EVENT_GuiChartLineVerticClieck(FunOnChartSeriseClicked);
                    TbControlGuiInfo.TabPages.Add(pNewGuiInfoPage);
                }
            }
            catch
            { }            
        }

        private void FunOnTunnlTypeSelectedChange(EnumGuiWKFaceTunlState pItemWKFaceTunnlState)
        {
            try
            {
                m_SelectedWKFaceInfo.FunSetCoalDugTunnlType(pItemWKFaceTunnlState);
                FunInitControl(m_SelectedWKFaceInfo);
            }
            catch
            { }
        }

        private void FunOnChartSeriseClicked(double XValue, double YValue, int GuiID)
        {
            try
            {
                if (m_GALType == EnumGALType.ItemDugInfo)
                {
                    IGuiDugInfo iDugInfo = m_SelectedWKFaceInfo.FunGetDugInfoByDugLenth(XValue);
                    m_MessagePath.FunSendSelectDugInfo(iDugInfo, m_SelectedWKFaceInfo,
                        m_ToolStrip.ProIsWindTunlSelected);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
