namespace IXVOTEC.MSRP.WFPClient
{
    partial class frmCoalFaceForecastSheet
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCoalFaceForecastSheet));
            this.stsMain = new System.Windows.Forms.StatusStrip();
            this.stlblAutoSaveMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.stlblAutoSaveNotify = new System.Windows.Forms.ToolStripStatusLabel();
            this.tscMain = new System.Windows.Forms.ToolStripContainer();
            this.tabCtrlMain = new System.Windows.Forms.TabControl();
            this.tspMain = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenFromDraft = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbSaveAsDraft = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbSaveAndPrewarning = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSaveSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrintSet = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbPreview = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.tmrAutoSave = new System.Windows.Forms.Timer(this.components);
            this.stsMain.SuspendLayout();
            this.tscMain.BottomToolStripPanel.SuspendLayout();
            this.tscMain.ContentPanel.SuspendLayout();
            this.tscMain.TopToolStripPanel.SuspendLayout();
            this.tscMain.SuspendLayout();
            this.tspMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // stsMain
            // 
            this.stsMain.Dock = System.Windows.Forms.DockStyle.None;
            this.stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stlblAutoSaveMode,
            this.stlblAutoSaveNotify});
            this.stsMain.Location = new System.Drawing.Point(0, 0);
            this.stsMain.Name = "stsMain";
            this.stsMain.Size = new System.Drawing.Size(787, 22);
            this.stsMain.TabIndex = 0;
            // 
            // stlblAutoSaveMode
            // 
            this.stlblAutoSaveMode.AutoSize = false;
            this.stlblAutoSaveMode.Name = "stlblAutoSaveMode";
            this.stlblAutoSaveMode.Size = new System.Drawing.Size(120, 17);
            this.stlblAutoSaveMode.Text = "自动保存草稿:开";
            // 
            // stlblAutoSaveNotify
            // 
            this.stlblAutoSaveNotify.Name = "stlblAutoSaveNotify";
            this.stlblAutoSaveNotify.Size = new System.Drawing.Size(0, 17);
            // 
            // tscMain
            // 
            // 
            // tscMain.BottomToolStripPanel
            // 
            this.tscMain.BottomToolStripPanel.Controls.Add(this.stsMain);
            // 
            // tscMain.ContentPanel
            // 
            this.tscMain.ContentPanel.Controls.Add(this.tabCtrlMain);
            this.tscMain.ContentPanel.Size = new System.Drawing.Size(787, 328);
            this.tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscMain.LeftToolStripPanelVisible = false;
            this.tscMain.Location = new System.Drawing.Point(0, 0);
            this.tscMain.Name = "tscMain";
            this.tscMain.RightToolStripPanelVisible = false;
            this.tscMain.Size = new System.Drawing.Size(787, 375);
            this.tscMain.TabIndex = 1;
            this.tscMain.Text = "toolStripContainer1";
            // 
            // tscMain.TopToolStripPanel
            // 
            this.tscMain.TopToolStripPanel.Controls.Add(this.tspMain);
            // 
            // tabCtrlMain
            // 
            this.tabCtrlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlMain.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlMain.Name = "tabCtrlMain";
            this.tabCtrlMain.SelectedIndex = 0;
            this.tabCtrlMain.Size = new System.Drawing.Size(787, 328);
            this.tabCtrlMain.TabIndex = 0;
            // 
            // tspMain
            // 
            this.tspMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tspMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpenFromDraft,
            this.tsbSave,
            this.tsbCancel,
            this.toolStripSeparator1,
            this.tsbPrintSet,
            this.tsbPrint,
            this.tsbPreview,
            this.tsbExport,
            this.toolStripSeparator2,
            this.tsbExit});
            this.tspMain.Location = new System.Drawing.Point(3, 0);
            this.tspMain.Name = "tspMain";
            this.tspMain.Size = new System.Drawing.Size(522, 25);
            this.tspMain.TabIndex = 1;
            // 
            // tsbNew
            // 
            this.tsbNew.Image = global::IXVOTEC.MSRP.WFPClient.WFPClientRes.新增;
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(49, 22);
            this.tsbNew.Text = "新建";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbOpenFromDraft
            // 
            this.tsbOpenFromDraft.Image = global::IXVOTEC.MSRP.WFPClient.WFPClientRes.打开;
            this.tsbOpenFromDraft.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbOpenFromDraft.Name = "tsbOpenFromDraft";
            this.tsbOpenFromDraft.Size = new System.Drawing.Size(49, 22);
            this.tsbOpenFromDraft.Text = "打开";
            this.tsbOpenFromDraft.ToolTipText = "选择从已经保存的草稿加载";
            this.tsbOpenFromDraft.Click += new System.EventHandler(this.tsbOpenFromDraft_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSaveAsDraft,
            this.tsbSaveAndPrewarning,
            this.toolStripSeparator3,
            this.tsbSaveSetting});
            this.tsbSave.Image = global::IXVOTEC.MSRP.WFPClient.WFPClientRes.保存;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Black;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(58, 22);
            this.tsbSave.Text = "保存";
            // 
            // tsbSaveAsDraft
            // 
            this.tsbSaveAsDraft.Name = "tsbSaveAsDraft";
            this.tsbSaveAsDraft.Size = new System.Drawing.Size(152, 22);
            this.tsbSaveAsDraft.Text = "保存为草稿";
            this.tsbSaveAsDraft.Click += new System.EventHandler(this.tsbSaveAsDraft_Click);
            // 
            // tsbSaveAndPrewarning
            // 
            this.tsbSaveAndPrewarning.Name = "tsbSaveAndPrewarning";
            this.tsbSaveAndPrewarning.Size = new System.Drawing.Size(152, 22);
            this.tsbSaveAndPrewarning.Text = "保存并预警";
            this.tsbSaveAndPrewarning.Click += new System.EventHandler(this.tsbSaveAndPrewarning_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // tsbSaveSetting
            // 
            this.tsbSaveSetting.Name = "tsbSaveSetting";
            this.tsbSaveSetting.Size = new System.Drawing.Size(152, 22);
            this.tsbSaveSetting.Text = "保存设置...";
            this.tsbSaveSetting.Click += new System.EventHandler(this.tsbSaveSetting_Click);
            // 
            // tsbCancel
            // 
            this.tsbCancel.Image = global::IXVOTEC.MSRP.WFPClient.WFPClientRes.取消;
            this.tsbCancel.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbCancel.Name = "tsbCancel";
            this.tsbCancel.Size = new System.Drawing.Size(49, 22);
            this.tsbCancel.Text = "取消";
            this.tsbCancel.Click += new System.EventHandler(this.tsbCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPrintSet
            // 
            this.tsbPrintSet.Image = global::IXVOTEC.MSRP.WFPClient.WFPClientRes.打印设置;
            this.tsbPrintSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrintSet.Name = "tsbPrintSet";
            this.tsbPrintSet.Size = new System.Drawing.Size(73, 22);
            this.tsbPrintSet.Text = "打印设置";
            this.tsbPrintSet.Click += new System.EventHandler(this.tsbPrintSet_Click);
            // 
            // tsbPrint
            // 
            this.tsbPrint.Image = global::IXVOTEC.MSRP.WFPClient.WFPClientRes.打印;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(49, 22);
            this.tsbPrint.Text = "打印";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbPreview
            // 
            this.tsbPreview.Image = global::IXVOTEC.MSRP.WFPClient.WFPClientRes.打印预览;
            this.tsbPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPreview.Name = "tsbPreview";
            this.tsbPreview.Size = new System.Drawing.Size(73, 22);
            this.tsbPreview.Text = "打印预览";
            this.tsbPreview.Click += new System.EventHandler(this.tsbPreview_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.Image = global::IXVOTEC.MSRP.WFPClient.WFPClientRes.导出;
            this.tsbExport.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new System.Drawing.Size(49, 22);
            this.tsbExport.Text = "导出";
            this.tsbExport.Click += new System.EventHandler(this.tsbExport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbExit
            // 
            this.tsbExit.Image = global::IXVOTEC.MSRP.WFPClient.WFPClientRes.退出;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(49, 22);
            this.tsbExit.Text = "退出";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // tmrAutoSave
            // 
            this.tmrAutoSave.Tick += new System.EventHandler(this.tmrAutoSave_Tick);
            // 
            // frmCoalFaceForecastSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 375);
            this.Controls.Add(this.tscMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCoalFaceForecastSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "采煤工作面预测报告单";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmCoalFaceForecastSheet_Load);
            this.stsMain.ResumeLayout(false);
            this.stsMain.PerformLayout();
            this.tscMain.BottomToolStripPanel.ResumeLayout(false);
            this.tscMain.BottomToolStripPanel.PerformLayout();
            this.tscMain.ContentPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.PerformLayout();
            this.tscMain.ResumeLayout(false);
            this.tscMain.PerformLayout();
            this.tspMain.ResumeLayout(false);
            this.tspMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.StatusStrip stsMain;
        private System.Windows.Forms.ToolStripContainer tscMain;
        private System.Windows.Forms.ToolStrip tspMain;
        private System.Windows.Forms.ToolStripButton tsbNew;
        private System.Windows.Forms.ToolStripButton tsbCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.TabControl tabCtrlMain;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripButton tsbPreview;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tsbPrintSet;
        private System.Windows.Forms.ToolStripButton tsbOpenFromDraft;
        private System.Windows.Forms.ToolStripDropDownButton tsbSave;
        private System.Windows.Forms.ToolStripMenuItem tsbSaveAndPrewarning;
        private System.Windows.Forms.ToolStripMenuItem tsbSaveAsDraft;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tsbSaveSetting;
        private System.Windows.Forms.Timer tmrAutoSave;
        private System.Windows.Forms.ToolStripStatusLabel stlblAutoSaveNotify;
        private System.Windows.Forms.ToolStripStatusLabel stlblAutoSaveMode;
    }
}
