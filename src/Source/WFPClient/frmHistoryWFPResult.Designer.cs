namespace IXVOTEC.MSRP.WFPClient
{
    partial class frmHistoryWFPResult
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHistoryWFPResult));
            this.tscMain = new System.Windows.Forms.ToolStripContainer();
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.grpMasterInfo = new System.Windows.Forms.GroupBox();
            this.dgvResultInfo = new System.Windows.Forms.DataGridView();
            this.ctxMenuResult = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmViewReport = new System.Windows.Forms.ToolStripMenuItem();
            this.grpDetailsInfo = new System.Windows.Forms.GroupBox();
            this.tabCtrlDetails = new System.Windows.Forms.TabControl();
            this.tpgGuiInfo = new System.Windows.Forms.TabPage();
            this.dgvGuiDetails = new System.Windows.Forms.DataGridView();
            this.tpgWorkLogInfo = new System.Windows.Forms.TabPage();
            this.dgvWorkLogInfo = new System.Windows.Forms.DataGridView();
            this.tspMain = new System.Windows.Forms.ToolStrip();
            this.tsbQuery = new System.Windows.Forms.ToolStripButton();
            this.tsbField = new System.Windows.Forms.ToolStripButton();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbViewReport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPreview = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbPreviewResult = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbPreviewDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExport = new System.Windows.Forms.ToolStripSplitButton();
            this.tsbExportResult = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbExportDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.tpgGuiInputInfo = new System.Windows.Forms.TabPage();
            this.dgvGuiInputInfo = new System.Windows.Forms.DataGridView();
            this.tscMain.ContentPanel.SuspendLayout();
            this.tscMain.TopToolStripPanel.SuspendLayout();
            this.tscMain.SuspendLayout();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.grpMasterInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultInfo)).BeginInit();
            this.ctxMenuResult.SuspendLayout();
            this.grpDetailsInfo.SuspendLayout();
            this.tabCtrlDetails.SuspendLayout();
            this.tpgGuiInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGuiDetails)).BeginInit();
            this.tpgWorkLogInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorkLogInfo)).BeginInit();
            this.tspMain.SuspendLayout();
            this.tpgGuiInputInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGuiInputInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // tscMain
            // 
            // 
            // tscMain.ContentPanel
            // 
            this.tscMain.ContentPanel.Controls.Add(this.spcMain);
            this.tscMain.ContentPanel.Padding = new System.Windows.Forms.Padding(3);
            this.tscMain.ContentPanel.Size = new System.Drawing.Size(831, 384);
            this.tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscMain.Location = new System.Drawing.Point(0, 0);
            this.tscMain.Name = "tscMain";
            this.tscMain.Size = new System.Drawing.Size(831, 409);
            this.tscMain.TabIndex = 0;
            this.tscMain.Text = "toolStripContainer1";
            // 
            // tscMain.TopToolStripPanel
            // 
            this.tscMain.TopToolStripPanel.Controls.Add(this.tspMain);
            // 
            // spcMain
            // 
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcMain.Location = new System.Drawing.Point(3, 3);
            this.spcMain.Name = "spcMain";
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.Controls.Add(this.grpMasterInfo);
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.grpDetailsInfo);
            this.spcMain.Size = new System.Drawing.Size(825, 378);
            this.spcMain.SplitterDistance = 483;
            this.spcMain.TabIndex = 0;
            // 
            // grpMasterInfo
            // 
            this.grpMasterInfo.Controls.Add(this.dgvResultInfo);
            this.grpMasterInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMasterInfo.Location = new System.Drawing.Point(0, 0);
            this.grpMasterInfo.Name = "grpMasterInfo";
            this.grpMasterInfo.Size = new System.Drawing.Size(483, 378);
            this.grpMasterInfo.TabIndex = 0;
            this.grpMasterInfo.TabStop = false;
            this.grpMasterInfo.Text = "预警结果信息";
            // 
            // dgvResultInfo
            // 
            this.dgvResultInfo.AllowUserToAddRows = false;
            this.dgvResultInfo.AllowUserToDeleteRows = false;
            this.dgvResultInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvResultInfo.ContextMenuStrip = this.ctxMenuResult;
            this.dgvResultInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvResultInfo.Location = new System.Drawing.Point(3, 17);
            this.dgvResultInfo.MultiSelect = false;
            this.dgvResultInfo.Name = "dgvResultInfo";
            this.dgvResultInfo.ReadOnly = true;
            this.dgvResultInfo.RowTemplate.Height = 23;
            this.dgvResultInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResultInfo.Size = new System.Drawing.Size(477, 358);
            this.dgvResultInfo.TabIndex = 1;
            this.dgvResultInfo.Click += new System.EventHandler(this.dgvResultInfo_Click);
            // 
            // ctxMenuResult
            // 
            this.ctxMenuResult.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmViewReport});
            this.ctxMenuResult.Name = "ctxMenuResult";
            this.ctxMenuResult.Size = new System.Drawing.Size(143, 26);
            this.ctxMenuResult.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenuResult_Opening);
            // 
            // ctmViewReport
            // 
            this.ctmViewReport.Name = "ctmViewReport";
            this.ctmViewReport.Size = new System.Drawing.Size(142, 22);
            this.ctmViewReport.Text = "预警结果报表";
            this.ctmViewReport.Click += new System.EventHandler(this.tsbViewReport_Click);
            // 
            // grpDetailsInfo
            // 
            this.grpDetailsInfo.Controls.Add(this.tabCtrlDetails);
            this.grpDetailsInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDetailsInfo.Location = new System.Drawing.Point(0, 0);
            this.grpDetailsInfo.Name = "grpDetailsInfo";
            this.grpDetailsInfo.Size = new System.Drawing.Size(338, 378);
            this.grpDetailsInfo.TabIndex = 0;
            this.grpDetailsInfo.TabStop = false;
            this.grpDetailsInfo.Text = "预警详细信息";
            // 
            // tabCtrlDetails
            // 
            this.tabCtrlDetails.Controls.Add(this.tpgGuiInfo);
            this.tabCtrlDetails.Controls.Add(this.tpgWorkLogInfo);
            this.tabCtrlDetails.Controls.Add(this.tpgGuiInputInfo);
            this.tabCtrlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlDetails.Location = new System.Drawing.Point(3, 17);
            this.tabCtrlDetails.Name = "tabCtrlDetails";
            this.tabCtrlDetails.SelectedIndex = 0;
            this.tabCtrlDetails.Size = new System.Drawing.Size(332, 358);
            this.tabCtrlDetails.TabIndex = 0;
            // 
            // tpgGuiInfo
            // 
            this.tpgGuiInfo.Controls.Add(this.dgvGuiDetails);
            this.tpgGuiInfo.Location = new System.Drawing.Point(4, 21);
            this.tpgGuiInfo.Name = "tpgGuiInfo";
            this.tpgGuiInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpgGuiInfo.Size = new System.Drawing.Size(324, 333);
            this.tpgGuiInfo.TabIndex = 0;
            this.tpgGuiInfo.Text = "指标详细信息";
            this.tpgGuiInfo.UseVisualStyleBackColor = true;
            // 
            // dgvGuiDetails
            // 
            this.dgvGuiDetails.AllowUserToAddRows = false;
            this.dgvGuiDetails.AllowUserToDeleteRows = false;
            this.dgvGuiDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGuiDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGuiDetails.Location = new System.Drawing.Point(3, 3);
            this.dgvGuiDetails.MultiSelect = false;
            this.dgvGuiDetails.Name = "dgvGuiDetails";
            this.dgvGuiDetails.ReadOnly = true;
            this.dgvGuiDetails.RowTemplate.Height = 23;
            this.dgvGuiDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGuiDetails.Size = new System.Drawing.Size(318, 327);
            this.dgvGuiDetails.TabIndex = 0;
            // 
            // tpgWorkLogInfo
            // 
            this.tpgWorkLogInfo.Controls.Add(this.dgvWorkLogInfo);
            this.tpgWorkLogInfo.Location = new System.Drawing.Point(4, 21);
            this.tpgWorkLogInfo.Name = "tpgWorkLogInfo";
            this.tpgWorkLogInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpgWorkLogInfo.Size = new System.Drawing.Size(324, 333);
            this.tpgWorkLogInfo.TabIndex = 1;
            this.tpgWorkLogInfo.Text = "作业详细信息";
            this.tpgWorkLogInfo.UseVisualStyleBackColor = true;
            // 
            // dgvWorkLogInfo
            // 
            this.dgvWorkLogInfo.AllowUserToAddRows = false;
            this.dgvWorkLogInfo.AllowUserToDeleteRows = false;
            this.dgvWorkLogInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvWorkLogInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWorkLogInfo.Location = new System.Drawing.Point(3, 3);
            this.dgvWorkLogInfo.MultiSelect = false;
            this.dgvWorkLogInfo.Name = "dgvWorkLogInfo";
            this.dgvWorkLogInfo.ReadOnly = true;
            this.dgvWorkLogInfo.RowTemplate.Height = 23;
            this.dgvWorkLogInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvWorkLogInfo.Size = new System.Drawing.Size(318, 327);
            this.dgvWorkLogInfo.TabIndex = 0;
            // 
            // tspMain
            // 
            this.tspMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tspMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbQuery,
            this.tsbField,
            this.tsbRefresh,
            this.toolStripSeparator2,
            this.tsbViewReport,
            this.toolStripSeparator1,
            this.tsbPreview,
            this.tsbExport,
            this.toolStripSeparator3,
            this.tsbExit});
            this.tspMain.Location = new System.Drawing.Point(3, 0);
            this.tspMain.Name = "tspMain";
            this.tspMain.Size = new System.Drawing.Size(445, 25);
            this.tspMain.TabIndex = 1;
            // 
            // tsbQuery
            // 
            this.tsbQuery.Image = WFPClientRes.Filter;
            this.tsbQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbQuery.Name = "tsbQuery";
            this.tsbQuery.Size = new System.Drawing.Size(49, 22);
            this.tsbQuery.Text = "查询";
            this.tsbQuery.Click += new System.EventHandler(this.tsbQuery_Click);
            // 
            // tsbField
            // 
            this.tsbField.Image = ((System.Drawing.Image)(resources.GetObject("tsbField.Image")));
            this.tsbField.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbField.Name = "tsbField";
            this.tsbField.Size = new System.Drawing.Size(49, 22);
            this.tsbField.Text = "字段";
            this.tsbField.Click += new System.EventHandler(this.tsbField_Click);
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbRefresh.Image")));
            this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Size = new System.Drawing.Size(49, 22);
            this.tsbRefresh.Text = "刷新";
            this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbViewReport
            // 
            this.tsbViewReport.Image = ((System.Drawing.Image)(resources.GetObject("tsbViewReport.Image")));
            this.tsbViewReport.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbViewReport.Name = "tsbViewReport";
            this.tsbViewReport.Size = new System.Drawing.Size(73, 22);
            this.tsbViewReport.Text = "生成报表";
            this.tsbViewReport.Click += new System.EventHandler(this.tsbViewReport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPreview
            // 
            this.tsbPreview.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPreviewResult,
            this.tsbPreviewDetails});
            this.tsbPreview.Image = WFPClientRes.打印预览;
            this.tsbPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPreview.Name = "tsbPreview";
            this.tsbPreview.Size = new System.Drawing.Size(85, 22);
            this.tsbPreview.Text = "打印预览";
            // 
            // tsbPreviewResult
            // 
            this.tsbPreviewResult.Name = "tsbPreviewResult";
            this.tsbPreviewResult.Size = new System.Drawing.Size(118, 22);
            this.tsbPreviewResult.Text = "结果信息";
            this.tsbPreviewResult.Click += new System.EventHandler(this.tsbPreviewResult_Click);
            // 
            // tsbPreviewDetails
            // 
            this.tsbPreviewDetails.Name = "tsbPreviewDetails";
            this.tsbPreviewDetails.Size = new System.Drawing.Size(118, 22);
            this.tsbPreviewDetails.Text = "明细信息";
            this.tsbPreviewDetails.Click += new System.EventHandler(this.tsbPreviewDetails_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExportResult,
            this.tsbExportDetails});
            this.tsbExport.Image = WFPClientRes.导出;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(61, 22);
            this.tsbExport.Text = "导出";
            // 
            // tsbExportResult
            // 
            this.tsbExportResult.Name = "tsbExportResult";
            this.tsbExportResult.Size = new System.Drawing.Size(118, 22);
            this.tsbExportResult.Text = "结果信息";
            this.tsbExportResult.Click += new System.EventHandler(this.tsbExportResult_Click);
            // 
            // tsbExportDetails
            // 
            this.tsbExportDetails.Name = "tsbExportDetails";
            this.tsbExportDetails.Size = new System.Drawing.Size(118, 22);
            this.tsbExportDetails.Text = "明细信息";
            this.tsbExportDetails.Click += new System.EventHandler(this.tsbExportDetails_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbExit
            // 
            this.tsbExit.Image = ((System.Drawing.Image)(resources.GetObject("tsbExit.Image")));
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(49, 22);
            this.tsbExit.Text = "退出";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // tpgGuiInputInfo
            // 
            this.tpgGuiInputInfo.Controls.Add(this.dgvGuiInputInfo);
            this.tpgGuiInputInfo.Location = new System.Drawing.Point(4, 21);
            this.tpgGuiInputInfo.Name = "tpgGuiInputInfo";
            this.tpgGuiInputInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tpgGuiInputInfo.Size = new System.Drawing.Size(324, 333);
            this.tpgGuiInputInfo.TabIndex = 2;
            this.tpgGuiInputInfo.Text = "预测指标录入信息";
            this.tpgGuiInputInfo.UseVisualStyleBackColor = true;
            // 
            // dgvGuiInputInfo
            // 
            this.dgvGuiInputInfo.AllowUserToAddRows = false;
            this.dgvGuiInputInfo.AllowUserToDeleteRows = false;
            this.dgvGuiInputInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGuiInputInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGuiInputInfo.Location = new System.Drawing.Point(3, 3);
            this.dgvGuiInputInfo.MultiSelect = false;
            this.dgvGuiInputInfo.Name = "dgvGuiInputInfo";
            this.dgvGuiInputInfo.ReadOnly = true;
            this.dgvGuiInputInfo.RowTemplate.Height = 23;
            this.dgvGuiInputInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGuiInputInfo.Size = new System.Drawing.Size(318, 327);
            this.dgvGuiInputInfo.TabIndex = 1;
            // 
            // frmHistoryWFPResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 409);
            this.Controls.Add(this.tscMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmHistoryWFPResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "工作面历史预警结果";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmHistoryWFPResult_Load);
            this.tscMain.ContentPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.PerformLayout();
            this.tscMain.ResumeLayout(false);
            this.tscMain.PerformLayout();
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.ResumeLayout(false);
            this.grpMasterInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultInfo)).EndInit();
            this.ctxMenuResult.ResumeLayout(false);
            this.grpDetailsInfo.ResumeLayout(false);
            this.tabCtrlDetails.ResumeLayout(false);
            this.tpgGuiInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGuiDetails)).EndInit();
            this.tpgWorkLogInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorkLogInfo)).EndInit();
            this.tspMain.ResumeLayout(false);
            this.tspMain.PerformLayout();
            this.tpgGuiInputInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGuiInputInfo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer tscMain;
        private System.Windows.Forms.ToolStrip tspMain;
        private System.Windows.Forms.ToolStripButton tsbQuery;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripButton tsbField;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.SplitContainer spcMain;
        private System.Windows.Forms.ToolStripButton tsbViewReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.GroupBox grpMasterInfo;
        private System.Windows.Forms.DataGridView dgvResultInfo;
        private System.Windows.Forms.GroupBox grpDetailsInfo;
        private System.Windows.Forms.ToolStripSplitButton tsbPreview;
        private System.Windows.Forms.ToolStripMenuItem tsbPreviewResult;
        private System.Windows.Forms.ToolStripMenuItem tsbPreviewDetails;
        private System.Windows.Forms.TabControl tabCtrlDetails;
        private System.Windows.Forms.TabPage tpgGuiInfo;
        private System.Windows.Forms.TabPage tpgWorkLogInfo;
        private System.Windows.Forms.DataGridView dgvGuiDetails;
        private System.Windows.Forms.ToolStripSplitButton tsbExport;
        private System.Windows.Forms.ToolStripMenuItem tsbExportResult;
        private System.Windows.Forms.ToolStripMenuItem tsbExportDetails;
        private System.Windows.Forms.DataGridView dgvWorkLogInfo;
        private System.Windows.Forms.ContextMenuStrip ctxMenuResult;
        private System.Windows.Forms.ToolStripMenuItem ctmViewReport;
        private System.Windows.Forms.TabPage tpgGuiInputInfo;
        private System.Windows.Forms.DataGridView dgvGuiInputInfo;
    }
}
