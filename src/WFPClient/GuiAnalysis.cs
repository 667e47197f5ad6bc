/*
 * Builds a toolbar for an analysis view that prints or exports whatever chart or data grid is
 * current, and switches how data is shown. Print and export read the display mode in
 * m_DataDispType and ask m_GuiMessagePath for the matching chart or grid. A change in the display
 * combo stores the new mode and sends it back through the same path. For coal faces a second combo
 * picks between two tunnels, updates the state read through the two properties and raises
 * ON_TunnlTypeSelectChanged.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.BaseCommandAndTool;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using IXVOTEC.MSRP.MetadataLib;
using Steema.TeeChart;
using Steema.TeeChart.Export;
using TeeChart;
using IXVOTEC.MSRP.CommonUI.SimpleReport;

namespace IXVOTEC.MSRP.WFPClient
{
    class GuiAnalysisToolStrip : ToolStrip
    {
        /// <summary>
        /// Raised with the new tunnel state after each change in the tunnel combo; only coal faces
        /// get that combo, so for other work faces it is never raised.
        /// </summary>
        public event EVENT_TunnlTypeSelectChanged ON_TunnlTypeSelectChanged;
        /// <summary>
        /// Two-way link to the hosting view: it supplies the current chart or grid for print and
        /// export, and receives display-mode changes.
        /// </summary>
        protected IGuiCaculateMessagePath m_GuiMessagePath;
        /// <summary>
        /// Read during construction to decide whether the tunnel combo is added.
        /// </summary>
        protected GuiWKFaceBaseInfo m_WKFaceInfo;
        private EnumGuiWKFaceTunlState m_WKFaceTunnlType = EnumGuiWKFaceTunlState.ItemWTunl;
        /// <summary>
        /// Only ItemDataViewDisp changes how print and export behave; ItemAllDisp takes the same
        /// path as ItemChartDisp.
        /// </summary>
        protected EnumGALDataDisplayType m_DataDispType = EnumGALDataDisplayType.ItemChartDisp;
        /// <summary>
        /// Kept in step with m_WKFaceTunnlType: true exactly when that state is ItemWTunl, matching
        /// the first tunnel item.
        /// </summary>
        protected bool m_IsWindTunlSelected = true;
        /// <summary>
        /// The work face info must be set before FunInitControl runs, because it reads the work
        /// face type.
        /// </summary>
        public GuiAnalysisToolStrip(IGuiCaculateMessagePath pMessagePath, GuiWKFaceBaseInfo pWKFaceBaseInfo)
        {
            m_GuiMessagePath = pMessagePath;
            m_WKFaceInfo = pWKFaceBaseInfo;
            FunInitControl();
        }
        public EnumGuiWKFaceTunlState ProWKFaceTunlState
        {
            get { return m_WKFaceTunnlType; }
        }
        public bool ProIsWindTunlSelected
        {
            get { return m_IsWindTunlSelected; }
        }
        private void FunInitControl()
        {
            try
            {
                ToolStripComboBox pDispStylecomBox = new ToolStripComboBox();
                pDispStylecomBox.Name = "DispStyleSelect";
                pDispStylecomBox.Items.Add("图表显示");
                pDispStylecomBox.Items.Add("表格显示");
                pDispStylecomBox.Items.Add("全部显示");
                pDispStylecomBox.DropDownStyle = ComboBoxStyle.DropDownList;
                // Index 0 is selected before the handler is attached, so building the toolbar
                // sends no display-mode message, and the field defaults already match this first
                // item.
                pDispStylecomBox.SelectedIndex = 0;
                pDispStylecomBox.SelectedIndexChanged += new EventHandler(FunOnToolStripCombSelectChanged);

                ToolStripButton pPrintBtn = new ToolStripButton();
                pPrintBtn.Name = "BtnPrint";
                pPrintBtn.Text = "打印";
                pPrintBtn.Click += new EventHandler(FunOnPrintBtnClick);
                // Items appear in insertion order: print, export, display combo, then the tunnel
                // combo when present.
                this.Items.Add(pPrintBtn);

                ToolStripButton pExportBtn = new ToolStripButton();
                pExportBtn.Name = "ExPort";
                pExportBtn.Text = "输出";
                pExportBtn.Click += new EventHandler(FunOnExportClick);
                this.Items.Add(pExportBtn);

                this.Items.Add(pDispStylecomBox);

                // Only coal faces get the tunnel combo; for any other type the tunnel state stays
                // at its wind-tunnel default.
                if (m_WKFaceInfo.WorkFaceType == EnumWorkFaceType.CoalFace)
                {
                    ToolStripComboBox pTunlTypeComBox = new ToolStripComboBox();
                    pTunlTypeComBox.Name = "TunlSelected";
                    pTunlTypeComBox.Items.Add("风巷");
                    pTunlTypeComBox.Items.Add("机巷");
                    pTunlTypeComBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    pTunlTypeComBox.SelectedIndex = 0;
                    pTunlTypeComBox.SelectedIndexChanged += new EventHandler(FunOnTunlTypeSelectedChange);
                    this.Items.Add(pTunlTypeComBox);
                }
            }
            catch
            {
            }
        }
        private void FunOnTunlTypeSelectedChange(object sender, EventArgs e)
        {
            try
            {
                ToolStripComboBox pTemp = (ToolStripComboBox)sender;
                // The choice is made by comparing the selected text with the first item's string,
                // so any other item counts as the second tunnel.
                if (pTemp.SelectedItem.ToString() == "风巷")
                {
                    m_IsWindTunlSelected = true;
                    m_WKFaceTunnlType = EnumGuiWKFaceTunlState.ItemWTunl;
                }
                else
                {
                    m_IsWindTunlSelected = false;
                    m_WKFaceTunnlType = EnumGuiWKFaceTunlState.ItemMTunl;
                }

                // Raised after both fields are updated, so handlers that read ProWKFaceTunlState
                // or ProIsWindTunlSelected see the new values.
                ON_TunnlTypeSelectChanged(m_WKFaceTunnlType);
            }
            catch
            {
            }
        }
        private void FunOnExportClick(object sender, EventArgs e)
        {
            // In table mode the chart's data goes to an Excel file; in chart and all modes the
            // chart is saved as an image. Both branches fetch the chart, not the grid, and do
            // nothing when the path returns null.
            if (m_DataDispType == EnumGALDataDisplayType.ItemDataViewDisp)
            {
                GuiDrawingChart pChart = (GuiDrawingChart)m_GuiMessagePath.FunGetCurrentData(EnumGuiDataType.ItemChartData);
                if (pChart != null)
                {
                    FunExportData(pChart);
                }
            }
            else
            {
                GuiDrawingChart pChart = (GuiDrawingChart)m_GuiMessagePath.FunGetCurrentData(EnumGuiDataType.ItemChartData);
                if (pChart != null)
                {
                    FunExportDrawing(pChart);
                }
            }
        }
        private void FunExportData(GuiDrawingChart pChart)
        {
            SaveFileDialog pSaveFileDlg = new SaveFileDialog();
            pSaveFileDlg.Title = "输出数据";
            pSaveFileDlg.Filter = "Excel文件(*.xls)|*.xls";
            // Nothing is written if the dialog is cancelled.
            if (pSaveFileDlg.ShowDialog() == DialogResult.OK)
            {
                pChart.Export.Data.Excel.IncludeHeader = true;
                pChart.Export.Data.Excel.Save(pSaveFileDlg.FileName);
            }
        }
        private void FunExportDrawing(GuiDrawingChart pChart)
        {

            SaveFileDialog pSaveFileDlg = new SaveFileDialog();
            pSaveFileDlg.Title = "输出位图";
            pSaveFileDlg.Filter = "bmp文件(*.bmp)|*.bmp|jpg文件(*.jpg)|*.jpg|Png文件(*.png)|*.png|Tiff文件(*.tiff)|*.tiff|VML文件(*.vml)|*.vml";
            if (pSaveFileDlg.ShowDialog() == DialogResult.OK)
            {
                // FilterIndex is 1-based and follows the filter string order: 1 bitmap, 2 JPEG, 3
                // PNG, 4 TIFF; the fifth entry, and any other index, falls through to VML.
                if (pSaveFileDlg.FilterIndex == 1)
                {
                    pChart.Export.Image.Bitmap.Save(pSaveFileDlg.FileName);
                }
                else if (pSaveFileDlg.FilterIndex == 2)
                {
                    pChart.Export.Image.JPEG.Save(pSaveFileDlg.FileName);
                }
                else if (pSaveFileDlg.FilterIndex == 3)
                {
                    pChart.Export.Image.PNG.Save(pSaveFileDlg.FileName);
                }
                else if (pSaveFileDlg.FilterIndex == 4)
                {
                    pChart.Export.Image.TIFF.Save(pSaveFileDlg.FileName);
                }
                else
                {
                    pChart.Export.Image.VML.Save(pSaveFileDlg.FileName);
                }
            }

        }
        private void FunOnPrintBtnClick(object sender, EventArgs e)
        {
            // Table mode previews the grid as a report, while chart and all modes print-preview
            // the chart; a null result from the path skips printing.
            if (m_DataDispType == EnumGALDataDisplayType.ItemDataViewDisp)
            {
                DataGridView pDataGridView = (DataGridView)m_GuiMessagePath.FunGetCurrentData(EnumGuiDataType.ItemDataTable);
                if (pDataGridView != null)
                {
                    FunPrintData(pDataGridView);
                }
            }
            else
            {
                GuiDrawingChart pChart = (GuiDrawingChart)m_GuiMessagePath.FunGetCurrentData(EnumGuiDataType.ItemChartData);
                if (pChart != null)
                {
                    FunPrintChart(pChart);
                }
            }
        }
        private void FunPrintData(DataGridView pTable)
        {
            // The grid's Tag must hold a value, because its string is passed as the second
            // argument to the report preview.
            SimpleReport.PreviewReport(pTable, pTable.Tag.ToString());
        }
        private void FunPrintChart(GuiDrawingChart pChart)
        {
            pChart.Printer.Preview();
        }
        private void FunOnToolStripCombSelectChanged(object sender, EventArgs e)
        {
            ToolStripComboBox pToolCombox = (ToolStripComboBox)sender;
            string strSelectStr = pToolCombox.SelectedItem.ToString();
            // The mode is chosen by matching the selected text; anything other than the first two
            // items, here the third entry, becomes ItemAllDisp.
            if (strSelectStr == "图表显示")
            {
                m_DataDispType = EnumGALDataDisplayType.ItemChartDisp;
            }
            else if (strSelectStr == "表格显示")
            {
                m_DataDispType = EnumGALDataDisplayType.ItemDataViewDisp;
            }
            else
            {
                m_DataDispType = EnumGALDataDisplayType.ItemAllDisp;
            }
            // The field is updated before the host is told, so a later print or export uses the
            // new mode.
            m_GuiMessagePath.FunSendDispTypeChangeMessage(m_DataDispType);
        }

    }

}
