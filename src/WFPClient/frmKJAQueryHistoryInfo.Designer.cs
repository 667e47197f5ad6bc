namespace IXVOTEC.MSRP.WFPClient
{
    partial class frmKJAQueryHistoryInfo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmKJAQueryHistoryInfo));
            this.tspBaseOperation = new System.Windows.Forms.ToolStrip();
            this.tspQuery = new System.Windows.Forms.ToolStripButton();
            this.tspFilter = new System.Windows.Forms.ToolStripButton();
            this.tspPreviewPrint = new System.Windows.Forms.ToolStripButton();
            this.tspExport = new System.Windows.Forms.ToolStripButton();
            this.tsbViewHistDataInDrawing = new System.Windows.Forms.ToolStripButton();
            this.tspFullScreen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.groupLoadHistoryDataBox = new System.Windows.Forms.GroupBox();
            this.bllNoticeTxt = new System.Windows.Forms.Label();
            this.btnLoadHistoryData = new System.Windows.Forms.Button();
            this.dtpTimeTo = new System.Windows.Forms.DateTimePicker();
            this.lblTimeTo = new System.Windows.Forms.Label();
            this.dtpTimeFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTimeFrom = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grdViewHistoryData = new System.Windows.Forms.DataGridView();
            this.tabViewHistoryData = new System.Windows.Forms.TabControl();
            this.tspBaseOperation.SuspendLayout();
            this.groupLoadHistoryDataBox.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewHistoryData)).BeginInit();
            this.tabViewHistoryData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tspBaseOperation
            // 
            this.tspBaseOperation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspQuery,
            this.tspFilter,
            this.tspPreviewPrint,
            this.tspExport,
            this.tsbViewHistDataInDrawing,
            this.tspFullScreen,
            this.toolStripButton1});
            this.tspBaseOperation.Location = new System.Drawing.Point(0, 0);
            this.tspBaseOperation.Name = "tspBaseOperation";
            this.tspBaseOperation.Size = new System.Drawing.Size(597, 25);
            this.tspBaseOperation.TabIndex = 0;
            this.tspBaseOperation.Text = "toolStrip1";
            // 
            // tspQuery
            // 
            this.tspQuery.Image = ((System.Drawing.Image)(resources.GetObject("tspQuery.Image")));
            this.tspQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspQuery.Name = "tspQuery";
            this.tspQuery.Size = new System.Drawing.Size(67, 22);
            this.tspQuery.Text = "查询(&Q)";
            this.tspQuery.Click += new System.EventHandler(this.tspQuery_Click);
            // 
            // tspFilter
            // 
            this.tspFilter.Image = ((System.Drawing.Image)(resources.GetObject("tspFilter.Image")));
            this.tspFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspFilter.Name = "tspFilter";
            this.tspFilter.Size = new System.Drawing.Size(67, 22);
            this.tspFilter.Text = "表头(&F)";
            this.tspFilter.Click += new System.EventHandler(this.tspFilter_Click);
            // 
            // tspPreviewPrint
            // 
            this.tspPreviewPrint.Image = ((System.Drawing.Image)(resources.GetObject("tspPreviewPrint.Image")));
            this.tspPreviewPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspPreviewPrint.Name = "tspPreviewPrint";
            this.tspPreviewPrint.Size = new System.Drawing.Size(91, 22);
            this.tspPreviewPrint.Text = "打印预览(&P)";
            this.tspPreviewPrint.Click += new System.EventHandler(this.tspPreviewPrint_Click);
            // 
            // tspExport
            // 
            this.tspExport.Image = WFPClientRes.导出;
            this.tspExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspExport.Name = "tspExport";
            this.tspExport.Size = new System.Drawing.Size(67, 22);
            this.tspExport.Text = "导出(&E)";
            this.tspExport.Click += new System.EventHandler(this.tspExport_Click);
            // 
            // tsbViewHistDataInDrawing
            // 
            this.tsbViewHistDataInDrawing.Image = ResourceClient.指标;
            this.tsbViewHistDataInDrawing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbViewHistDataInDrawing.Name = "tsbViewHistDataInDrawing";
            this.tsbViewHistDataInDrawing.Size = new System.Drawing.Size(109, 22);
            this.tsbViewHistDataInDrawing.Text = "图表显示实时值";
            this.tsbViewHistDataInDrawing.Click += new System.EventHandler(this.tsbViewHistDataInDrawing_Click);
            // 
            // tspFullScreen
            // 
            this.tspFullScreen.Image = ResourceClient.clock;
            this.tspFullScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tspFullScreen.Name = "tspFullScreen";
            this.tspFullScreen.Size = new System.Drawing.Size(73, 22);
            this.tspFullScreen.Text = "全屏显示";
            this.tspFullScreen.Click += new System.EventHandler(this.tspFullScreen_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(67, 22);
            this.toolStripButton1.Text = "退出(&T)";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // groupLoadHistoryDataBox
            // 
            this.groupLoadHistoryDataBox.Controls.Add(this.bllNoticeTxt);
            this.groupLoadHistoryDataBox.Controls.Add(this.btnLoadHistoryData);
            this.groupLoadHistoryDataBox.Controls.Add(this.dtpTimeTo);
            this.groupLoadHistoryDataBox.Controls.Add(this.lblTimeTo);
            this.groupLoadHistoryDataBox.Controls.Add(this.dtpTimeFrom);
            this.groupLoadHistoryDataBox.Controls.Add(this.lblTimeFrom);
            this.groupLoadHistoryDataBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupLoadHistoryDataBox.Location = new System.Drawing.Point(0, 25);
            this.groupLoadHistoryDataBox.Name = "groupLoadHistoryDataBox";
            this.groupLoadHistoryDataBox.Size = new System.Drawing.Size(597, 61);
            this.groupLoadHistoryDataBox.TabIndex = 1;
            this.groupLoadHistoryDataBox.TabStop = false;
            this.groupLoadHistoryDataBox.Text = "加载历史数据";
            // 
            // bllNoticeTxt
            // 
            this.bllNoticeTxt.AutoSize = true;
            this.bllNoticeTxt.Location = new System.Drawing.Point(6, 17);
            this.bllNoticeTxt.Name = "bllNoticeTxt";
            this.bllNoticeTxt.Size = new System.Drawing.Size(269, 12);
            this.bllNoticeTxt.TabIndex = 5;
            this.bllNoticeTxt.Text = "由于数据量过大，请选择小时间段内的数据加载：";
            // 
            // btnLoadHistoryData
            // 
            this.btnLoadHistoryData.Location = new System.Drawing.Point(428, 20);
            this.btnLoadHistoryData.Name = "btnLoadHistoryData";
            this.btnLoadHistoryData.Size = new System.Drawing.Size(92, 32);
            this.btnLoadHistoryData.TabIndex = 4;
            this.btnLoadHistoryData.Text = "加载历史数据";
            this.btnLoadHistoryData.UseVisualStyleBackColor = true;
            this.btnLoadHistoryData.Click += new System.EventHandler(this.btnLoadHistoryData_Click);
            // 
            // dtpTimeTo
            // 
            this.dtpTimeTo.CustomFormat = "yyy年MM月dd日 HH:mm:ss";
            this.dtpTimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimeTo.Location = new System.Drawing.Point(260, 31);
            this.dtpTimeTo.Name = "dtpTimeTo";
            this.dtpTimeTo.Size = new System.Drawing.Size(162, 21);
            this.dtpTimeTo.TabIndex = 3;
            // 
            // lblTimeTo
            // 
            this.lblTimeTo.AutoSize = true;
            this.lblTimeTo.Location = new System.Drawing.Point(237, 37);
            this.lblTimeTo.Name = "lblTimeTo";
            this.lblTimeTo.Size = new System.Drawing.Size(17, 12);
            this.lblTimeTo.TabIndex = 2;
            this.lblTimeTo.Text = "到";
            // 
            // dtpTimeFrom
            // 
            this.dtpTimeFrom.CustomFormat = "yyy年MM月dd日 HH:mm:ss";
            this.dtpTimeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimeFrom.Location = new System.Drawing.Point(65, 34);
            this.dtpTimeFrom.Name = "dtpTimeFrom";
            this.dtpTimeFrom.Size = new System.Drawing.Size(166, 21);
            this.dtpTimeFrom.TabIndex = 1;
            // 
            // lblTimeFrom
            // 
            this.lblTimeFrom.AutoSize = true;
            this.lblTimeFrom.Location = new System.Drawing.Point(6, 37);
            this.lblTimeFrom.Name = "lblTimeFrom";
            this.lblTimeFrom.Size = new System.Drawing.Size(53, 12);
            this.lblTimeFrom.TabIndex = 0;
            this.lblTimeFrom.Text = "从时间段";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grdViewHistoryData);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(589, 212);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "表格显示历史值";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grdViewHistoryData
            // 
            this.grdViewHistoryData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdViewHistoryData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdViewHistoryData.Location = new System.Drawing.Point(3, 3);
            this.grdViewHistoryData.Name = "grdViewHistoryData";
            this.grdViewHistoryData.RowTemplate.Height = 23;
            this.grdViewHistoryData.Size = new System.Drawing.Size(583, 206);
            this.grdViewHistoryData.TabIndex = 0;
            // 
            // tabViewHistoryData
            // 
            this.tabViewHistoryData.Controls.Add(this.tabPage1);
            this.tabViewHistoryData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabViewHistoryData.Location = new System.Drawing.Point(0, 86);
            this.tabViewHistoryData.Name = "tabViewHistoryData";
            this.tabViewHistoryData.SelectedIndex = 0;
            this.tabViewHistoryData.Size = new System.Drawing.Size(597, 237);
            this.tabViewHistoryData.TabIndex = 2;
            // 
            // frmKJAQueryHistoryInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 323);
            this.Controls.Add(this.tabViewHistoryData);
            this.Controls.Add(this.groupLoadHistoryDataBox);
            this.Controls.Add(this.tspBaseOperation);
            this.Name = "frmKJAQueryHistoryInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "监测系统传感器历史值查询";
            this.Load += new System.EventHandler(this.KJAQueryHistoryInfo_Load);
            this.tspBaseOperation.ResumeLayout(false);
            this.tspBaseOperation.PerformLayout();
            this.groupLoadHistoryDataBox.ResumeLayout(false);
            this.groupLoadHistoryDataBox.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdViewHistoryData)).EndInit();
            this.tabViewHistoryData.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tspBaseOperation;
        private System.Windows.Forms.ToolStripButton tspQuery;
        private System.Windows.Forms.ToolStripButton tspFilter;
        private System.Windows.Forms.ToolStripButton tspPreviewPrint;
        private System.Windows.Forms.ToolStripButton tspExport;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.GroupBox groupLoadHistoryDataBox;
        private System.Windows.Forms.Label lblTimeFrom;
        private System.Windows.Forms.DateTimePicker dtpTimeFrom;
        private System.Windows.Forms.Label lblTimeTo;
        private System.Windows.Forms.Button btnLoadHistoryData;
        private System.Windows.Forms.DateTimePicker dtpTimeTo;
        private System.Windows.Forms.Label bllNoticeTxt;
        private System.Windows.Forms.ToolStripButton tsbViewHistDataInDrawing;
        private System.Windows.Forms.ToolStripButton tspFullScreen;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabControl tabViewHistoryData;
        private System.Windows.Forms.DataGridView grdViewHistoryData;
    }
}
