namespace IXVOTEC.MSRP.WFPClient
{
    partial class frmKJAQueryRealValueInfo
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设计器生成及管理的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKJAQueryRealValueInfo));
            this.tspBaseOperate = new System.Windows.Forms.ToolStrip();
            this.tsbQuery = new System.Windows.Forms.ToolStripButton();
            this.tsbFilter = new System.Windows.Forms.ToolStripButton();
            this.tsbPreview = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.tsbViewRealDataInDrawing = new System.Windows.Forms.ToolStripButton();
            this.tspQuit = new System.Windows.Forms.ToolStripButton();
            this.tspFullScreen = new System.Windows.Forms.ToolStripButton();
            this.groupLoadRealDataBox = new System.Windows.Forms.GroupBox();
            this.lblNoticeTxt = new System.Windows.Forms.Label();
            this.btnLoadRealData = new System.Windows.Forms.Button();
            this.dtpToTime = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpTimeFrom = new System.Windows.Forms.DateTimePicker();
            this.lblFrom = new System.Windows.Forms.Label();
            this.tabKJADataView = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grdRealDataView = new System.Windows.Forms.DataGridView();
            this.tspBaseOperate.SuspendLayout();
            this.groupLoadRealDataBox.SuspendLayout();
            this.tabKJADataView.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRealDataView)).BeginInit();
            this.SuspendLayout();
            // 
            // tspBaseOperate
            // 
            this.tspBaseOperate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbQuery,
            this.tsbFilter,
            this.tsbPreview,
            this.tsbExport,
            this.tsbViewRealDataInDrawing,
            this.tspFullScreen,
            this.tspQuit});
            this.tspBaseOperate.Location = new System.Drawing.Point(0, 0);
            this.tspBaseOperate.Name = "tspBaseOperate";
            this.tspBaseOperate.Size = new System.Drawing.Size(614, 25);
            this.tspBaseOperate.TabIndex = 0;
            this.tspBaseOperate.Text = "toolStrip1";
            // 
            // tsbQuery
            // 
            this.tsbQuery.Image = ((System.Drawing.Image)(resources.GetObject("tsbQuery.Image")));
            this.tsbQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbQuery.Name = "tsbQuery";
            this.tsbQuery.Size = new System.Drawing.Size(67, 22);
            this.tsbQuery.Text = "查询(&Q)";
            this.tsbQuery.Click += new System.EventHandler(this.tsbQuery_Click);
            // 
            // tsbFilter
            // 
            this.tsbFilter.Image = ((System.Drawing.Image)(resources.GetObject("tsbFilter.Image")));
            this.tsbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFilter.Name = "tsbFilter";
            this.tsbFilter.Size = new System.Drawing.Size(67, 22);
            this.tsbFilter.Text = "表头(&G)";
            this.tsbFilter.Click += new System.EventHandler(this.tsbFilter_Click);
            // 
            // tsbPreview
            // 
            this.tsbPreview.Image = ((System.Drawing.Image)(resources.GetObject("tsbPreview.Image")));
            this.tsbPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPreview.Name = "tsbPreview";
            this.tsbPreview.Size = new System.Drawing.Size(91, 22);
            this.tsbPreview.Text = "打印预览(&P)";
            this.tsbPreview.Click += new System.EventHandler(this.tsbPreview_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.Image = global::IXVOTEC.MSRP.WFPClient.WFPClientRes.导出;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(67, 22);
            this.tsbExport.Text = "导出(&E)";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // tsbViewRealDataInDrawing
            // 
            this.tsbViewRealDataInDrawing.Image = global::IXVOTEC.MSRP.WFPClient.ResourceClient.指标;
            this.tsbViewRealDataInDrawing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbViewRealDataInDrawing.Name = "tsbViewRealDataInDrawing";
            this.tsbViewRealDataInDrawing.Size = new System.Drawing.Size(109, 22);
            this.tsbViewRealDataInDrawing.Text = "图表显示实时值";
            this.tsbViewRealDataInDrawing.Click += new System.EventHandler(this.tsbViewRealDataInDrawing_Click);
            // 
            // tspQuit
            // 
            this.tspQuit.Image = ((System.Drawing.Image)(resources.GetObject("tspQuit.Image")));
            this.tspQuit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspQuit.Name = "tspQuit";
            this.tspQuit.Size = new System.Drawing.Size(67, 22);
            this.tspQuit.Text = "退出(&T)";
            this.tspQuit.Click += new System.EventHandler(this.tspQuit_Click);
            // 
            // tspFullScreen
            // 
            this.tspFullScreen.Image = global::IXVOTEC.MSRP.WFPClient.ResourceClient.clock;
            this.tspFullScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspFullScreen.Name = "tspFullScreen";
            this.tspFullScreen.Size = new System.Drawing.Size(73, 22);
            this.tspFullScreen.Text = "全屏显示";
            this.tspFullScreen.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // groupLoadRealDataBox
            // 
            this.groupLoadRealDataBox.Controls.Add(this.lblNoticeTxt);
            this.groupLoadRealDataBox.Controls.Add(this.btnLoadRealData);
            this.groupLoadRealDataBox.Controls.Add(this.dtpToTime);
            this.groupLoadRealDataBox.Controls.Add(this.lblTo);
            this.groupLoadRealDataBox.Controls.Add(this.dtpTimeFrom);
            this.groupLoadRealDataBox.Controls.Add(this.lblFrom);
            this.groupLoadRealDataBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupLoadRealDataBox.Location = new System.Drawing.Point(0, 25);
            this.groupLoadRealDataBox.Name = "groupLoadRealDataBox";
            this.groupLoadRealDataBox.Size = new System.Drawing.Size(614, 65);
            this.groupLoadRealDataBox.TabIndex = 1;
            this.groupLoadRealDataBox.TabStop = false;
            this.groupLoadRealDataBox.Text = "加载实时数据";

            // 
            // lblNoticeTxt
            // 
            this.lblNoticeTxt.AutoSize = true;
            this.lblNoticeTxt.Location = new System.Drawing.Point(21, 17);
            this.lblNoticeTxt.Name = "lblNoticeTxt";
            this.lblNoticeTxt.Size = new System.Drawing.Size(281, 12);
            this.lblNoticeTxt.TabIndex = 5;
            this.lblNoticeTxt.Text = "由于数据量很大，请尽可能选择一小时内的时间段：";
            // 
            // btnLoadRealData
            // 
            this.btnLoadRealData.Location = new System.Drawing.Point(458, 34);
            this.btnLoadRealData.Name = "btnLoadRealData";
            this.btnLoadRealData.Size = new System.Drawing.Size(93, 26);
            this.btnLoadRealData.TabIndex = 4;
            this.btnLoadRealData.Text = "加载实时数据";
            this.btnLoadRealData.UseVisualStyleBackColor = true;
            this.btnLoadRealData.Click += new System.EventHandler(this.btnLoadRealData_Click);
            // 
            // dtpToTime
            // 
            this.dtpToTime.CustomFormat = "yyyy年MM月dd日 HH:mm:ss";
            this.dtpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToTime.Location = new System.Drawing.Point(276, 37);
            this.dtpToTime.Name = "dtpToTime";
            this.dtpToTime.Size = new System.Drawing.Size(165, 21);
            this.dtpToTime.TabIndex = 3;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(253, 41);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(17, 12);
            this.lblTo.TabIndex = 2;
            this.lblTo.Text = "到";
            // 
            // dtpTimeFrom
            // 
            this.dtpTimeFrom.CustomFormat = "yyyy年MM月dd日 HH:mm:ss";
            this.dtpTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimeFrom.Location = new System.Drawing.Point(80, 37);
            this.dtpTimeFrom.Name = "dtpTimeFrom";
            this.dtpTimeFrom.Size = new System.Drawing.Size(167, 21);
            this.dtpTimeFrom.TabIndex = 1;
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(21, 41);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(53, 12);
            this.lblFrom.TabIndex = 0;
            this.lblFrom.Text = "从时间段";
            // 
            // tabKJADataView
            // 
            this.tabKJADataView.Controls.Add(this.tabPage1);
            this.tabKJADataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabKJADataView.Location = new System.Drawing.Point(0, 90);
            this.tabKJADataView.Name = "tabKJADataView";
            this.tabKJADataView.SelectedIndex = 0;
            this.tabKJADataView.Size = new System.Drawing.Size(614, 200);
            this.tabKJADataView.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grdRealDataView);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(606, 175);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "表格显示实时值";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grdRealDataView
            // 
            this.grdRealDataView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdRealDataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRealDataView.Location = new System.Drawing.Point(3, 3);
            this.grdRealDataView.Name = "grdRealDataView";
            this.grdRealDataView.RowTemplate.Height = 23;
            this.grdRealDataView.Size = new System.Drawing.Size(600, 169);
            this.grdRealDataView.TabIndex = 0;
            // 
            // frmKJAQueryRealValueInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 290);
            this.Controls.Add(this.tabKJADataView);
            this.Controls.Add(this.groupLoadRealDataBox);
            this.Controls.Add(this.tspBaseOperate);
            this.Name = "frmKJAQueryRealValueInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "监测系统传感器实时值查询";
            this.Load += new System.EventHandler(this.KJAQueryRealValueInfo_Load);
            this.tspBaseOperate.ResumeLayout(false);
            this.tspBaseOperate.PerformLayout();
            this.groupLoadRealDataBox.ResumeLayout(false);
            this.groupLoadRealDataBox.PerformLayout();
            this.tabKJADataView.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRealDataView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tspBaseOperate;
        private System.Windows.Forms.ToolStripButton tsbQuery;
        private System.Windows.Forms.ToolStripButton tsbFilter;
        private System.Windows.Forms.ToolStripButton tsbPreview;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tspQuit;
        private System.Windows.Forms.GroupBox groupLoadRealDataBox;
        private System.Windows.Forms.Button btnLoadRealData;
        private System.Windows.Forms.DateTimePicker dtpToTime;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtpTimeFrom;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblNoticeTxt;
        private System.Windows.Forms.ToolStripButton tsbViewRealDataInDrawing;
        private System.Windows.Forms.TabControl tabKJADataView;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView grdRealDataView;
        private System.Windows.Forms.ToolStripButton tspFullScreen;

        private System.ComponentModel.IContainer components = null;
        private KJAReceiveSetting m_CurSetting = null;
        private string m_UserLoginID = string.Empty;
        private string m_GroupCode;
        private string m_MineCode;
        private string m_SensorCode;
        private bool IsViewRealData = false;
        private System.Data.DataTable pDataTable = new System.Data.DataTable();
        bool IsAllTrue = true;
        Steema.TeeChart.TChart pChartRealDataView = new Steema.TeeChart.TChart();
    }
}
