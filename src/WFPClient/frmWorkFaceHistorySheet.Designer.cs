namespace IXVOTEC.MSRP.WFPClient
{
    partial class frmWorkFaceHistorySheet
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkFaceHistorySheet));
            this.tscMain = new System.Windows.Forms.ToolStripContainer();
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.spcTop = new System.Windows.Forms.SplitContainer();
            this.spcTopLeft = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkWorkFaceName = new System.Windows.Forms.CheckBox();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.cboBoreUseType = new System.Windows.Forms.ComboBox();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.chkBoreUseType = new System.Windows.Forms.CheckBox();
            this.cboInputPerson = new System.Windows.Forms.ComboBox();
            this.chkOperator = new System.Windows.Forms.CheckBox();
            this.chkMeasureDateFrom = new System.Windows.Forms.CheckBox();
            this.chkMeasureDateTo = new System.Windows.Forms.CheckBox();
            this.cboFaceName = new System.Windows.Forms.ComboBox();
            this.btnResult = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.dgvQueryResult = new System.Windows.Forms.DataGridView();
            this.tabCtrlMain = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ViewGrid1 = new FlexCell.Grid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ViewGrid2 = new FlexCell.Grid();
            this.tspMain = new System.Windows.Forms.ToolStrip();
            this.tsbField = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrintSet = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbPreview = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.label5 = new System.Windows.Forms.Label();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.tscMain.ContentPanel.SuspendLayout();
            this.tscMain.TopToolStripPanel.SuspendLayout();
            this.tscMain.SuspendLayout();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.spcTop.Panel1.SuspendLayout();
            this.spcTop.Panel2.SuspendLayout();
            this.spcTop.SuspendLayout();
            this.spcTopLeft.Panel1.SuspendLayout();
            this.spcTopLeft.Panel2.SuspendLayout();
            this.spcTopLeft.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQueryResult)).BeginInit();
            this.tabCtrlMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tspMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tscMain
            // 
            // 
            // tscMain.ContentPanel
            // 
            this.tscMain.ContentPanel.Controls.Add(this.spcMain);
            this.tscMain.ContentPanel.Size = new System.Drawing.Size(712, 402);
            this.tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscMain.LeftToolStripPanelVisible = false;
            this.tscMain.Location = new System.Drawing.Point(0, 0);
            this.tscMain.Name = "tscMain";
            this.tscMain.RightToolStripPanelVisible = false;
            this.tscMain.Size = new System.Drawing.Size(712, 427);
            this.tscMain.TabIndex = 0;
            this.tscMain.Text = "toolStripContainer1";
            // 
            // tscMain.TopToolStripPanel
            // 
            this.tscMain.TopToolStripPanel.Controls.Add(this.tspMain);
            // 
            // spcMain
            // 
            this.spcMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.Controls.Add(this.spcTop);
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.tabCtrlMain);
            this.spcMain.Size = new System.Drawing.Size(712, 402);
            this.spcMain.SplitterDistance = 178;
            this.spcMain.TabIndex = 0;
            // 
            // spcTop
            // 
            this.spcTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcTop.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcTop.Location = new System.Drawing.Point(0, 0);
            this.spcTop.Name = "spcTop";
            // 
            // spcTop.Panel1
            // 
            this.spcTop.Panel1.Controls.Add(this.spcTopLeft);
            // 
            // spcTop.Panel2
            // 
            this.spcTop.Panel2.Controls.Add(this.dgvQueryResult);
            this.spcTop.Size = new System.Drawing.Size(708, 174);
            this.spcTop.SplitterDistance = 329;
            this.spcTop.TabIndex = 0;
            // 
            // spcTopLeft
            // 
            this.spcTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcTopLeft.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.spcTopLeft.Location = new System.Drawing.Point(0, 0);
            this.spcTopLeft.Name = "spcTopLeft";
            this.spcTopLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcTopLeft.Panel1
            // 
            this.spcTopLeft.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // spcTopLeft.Panel2
            // 
            this.spcTopLeft.Panel2.Controls.Add(this.btnResult);
            this.spcTopLeft.Panel2.Controls.Add(this.btnQuery);
            this.spcTopLeft.Size = new System.Drawing.Size(329, 174);
            this.spcTopLeft.SplitterDistance = 134;
            this.spcTopLeft.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 230F));
            this.tableLayoutPanel1.Controls.Add(this.chkWorkFaceName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dtpFrom, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboBoreUseType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dtpTo, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkBoreUseType, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboInputPerson, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkOperator, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkMeasureDateFrom, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkMeasureDateTo, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboFaceName, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(329, 134);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // chkWorkFaceName
            // 
            this.chkWorkFaceName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkWorkFaceName.AutoSize = true;
            this.chkWorkFaceName.Location = new System.Drawing.Point(4, 6);
            this.chkWorkFaceName.Name = "chkWorkFaceName";
            this.chkWorkFaceName.Size = new System.Drawing.Size(94, 16);
            this.chkWorkFaceName.TabIndex = 0;
            this.chkWorkFaceName.Text = "工作面名称";
            this.chkWorkFaceName.UseVisualStyleBackColor = true;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpFrom.Location = new System.Drawing.Point(105, 85);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(224, 21);
            this.dtpFrom.TabIndex = 9;
            // 
            // cboBoreUseType
            // 
            this.cboBoreUseType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboBoreUseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBoreUseType.FormattingEnabled = true;
            this.cboBoreUseType.Location = new System.Drawing.Point(105, 31);
            this.cboBoreUseType.Name = "cboBoreUseType";
            this.cboBoreUseType.Size = new System.Drawing.Size(224, 20);
            this.cboBoreUseType.TabIndex = 6;
            // 
            // dtpTo
            // 
            this.dtpTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpTo.Location = new System.Drawing.Point(105, 112);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(224, 21);
            this.dtpTo.TabIndex = 10;
            // 
            // chkBoreUseType
            // 
            this.chkBoreUseType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkBoreUseType.AutoSize = true;
            this.chkBoreUseType.Location = new System.Drawing.Point(4, 33);
            this.chkBoreUseType.Name = "chkBoreUseType";
            this.chkBoreUseType.Size = new System.Drawing.Size(94, 16);
            this.chkBoreUseType.TabIndex = 7;
            this.chkBoreUseType.Tag = "";
            this.chkBoreUseType.Text = "钻孔类型";
            this.chkBoreUseType.UseVisualStyleBackColor = true;
            // 
            // cboInputPerson
            // 
            this.cboInputPerson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboInputPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboInputPerson.FormattingEnabled = true;
            this.cboInputPerson.Location = new System.Drawing.Point(105, 58);
            this.cboInputPerson.Name = "cboInputPerson";
            this.cboInputPerson.Size = new System.Drawing.Size(224, 20);
            this.cboInputPerson.TabIndex = 7;
            // 
            // chkOperator
            // 
            this.chkOperator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkOperator.AutoSize = true;
            this.chkOperator.Location = new System.Drawing.Point(4, 60);
            this.chkOperator.Name = "chkOperator";
            this.chkOperator.Size = new System.Drawing.Size(94, 16);
            this.chkOperator.TabIndex = 8;
            this.chkOperator.Text = "录入人员";
            this.chkOperator.UseVisualStyleBackColor = true;
            // 
            // chkMeasureDateFrom
            // 
            this.chkMeasureDateFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkMeasureDateFrom.AutoSize = true;
            this.chkMeasureDateFrom.Location = new System.Drawing.Point(4, 87);
            this.chkMeasureDateFrom.Name = "chkMeasureDateFrom";
            this.chkMeasureDateFrom.Size = new System.Drawing.Size(94, 16);
            this.chkMeasureDateFrom.TabIndex = 9;
            this.chkMeasureDateFrom.Text = "测量时间从";
            this.chkMeasureDateFrom.UseVisualStyleBackColor = true;
            // 
            // chkMeasureDateTo
            // 
            this.chkMeasureDateTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chkMeasureDateTo.AutoSize = true;
            this.chkMeasureDateTo.Location = new System.Drawing.Point(4, 114);
            this.chkMeasureDateTo.Name = "chkMeasureDateTo";
            this.chkMeasureDateTo.Size = new System.Drawing.Size(94, 16);
            this.chkMeasureDateTo.TabIndex = 11;
            this.chkMeasureDateTo.Text = "到";
            this.chkMeasureDateTo.UseVisualStyleBackColor = true;
            // 
            // cboFaceName
            // 
            this.cboFaceName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboFaceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFaceName.FormattingEnabled = true;
            this.cboFaceName.Location = new System.Drawing.Point(105, 4);
            this.cboFaceName.Name = "cboFaceName";
            this.cboFaceName.Size = new System.Drawing.Size(224, 20);
            this.cboFaceName.TabIndex = 6;
            // 
            // btnResult
            // 
            this.btnResult.Location = new System.Drawing.Point(186, 7);
            this.btnResult.Name = "btnResult";
            this.btnResult.Size = new System.Drawing.Size(75, 23);
            this.btnResult.TabIndex = 1;
            this.btnResult.Text = "重置";
            this.btnResult.UseVisualStyleBackColor = true;
            this.btnResult.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(64, 7);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 0;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvQueryResult
            // 
            this.dgvQueryResult.AllowUserToAddRows = false;
            this.dgvQueryResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQueryResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQueryResult.Location = new System.Drawing.Point(0, 0);
            this.dgvQueryResult.MultiSelect = false;
            this.dgvQueryResult.Name = "dgvQueryResult";
            this.dgvQueryResult.ReadOnly = true;
            this.dgvQueryResult.RowTemplate.Height = 23;
            this.dgvQueryResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvQueryResult.Size = new System.Drawing.Size(375, 174);
            this.dgvQueryResult.TabIndex = 0;
            this.dgvQueryResult.DoubleClick += new System.EventHandler(this.dgvQueryResult_DoubleClick);
            // 
            // tabCtrlMain
            // 
            this.tabCtrlMain.Controls.Add(this.tabPage1);
            this.tabCtrlMain.Controls.Add(this.tabPage2);
            this.tabCtrlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlMain.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlMain.Name = "tabCtrlMain";
            this.tabCtrlMain.SelectedIndex = 0;
            this.tabCtrlMain.Size = new System.Drawing.Size(708, 216);
            this.tabCtrlMain.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ViewGrid1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(700, 191);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "表一";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ViewGrid1
            // 
            this.ViewGrid1.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ViewGrid1.CheckedImage")));
            this.ViewGrid1.Cols = 2;
            this.ViewGrid1.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.ViewGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewGrid1.Font = new System.Drawing.Font("宋体", 9F);
            this.ViewGrid1.Location = new System.Drawing.Point(3, 3);
            this.ViewGrid1.Name = "ViewGrid1";
            this.ViewGrid1.Rows = 2;
            this.ViewGrid1.Size = new System.Drawing.Size(694, 185);
            this.ViewGrid1.TabIndex = 1;
            this.ViewGrid1.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ViewGrid1.UncheckedImage")));
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ViewGrid2);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(700, 191);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "表二";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ViewGrid2
            // 
            this.ViewGrid2.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ViewGrid2.CheckedImage")));
            this.ViewGrid2.Cols = 2;
            this.ViewGrid2.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.ViewGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ViewGrid2.Font = new System.Drawing.Font("宋体", 9F);
            this.ViewGrid2.Location = new System.Drawing.Point(3, 3);
            this.ViewGrid2.Name = "ViewGrid2";
            this.ViewGrid2.Rows = 2;
            this.ViewGrid2.Size = new System.Drawing.Size(694, 185);
            this.ViewGrid2.TabIndex = 2;
            this.ViewGrid2.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("ViewGrid2.UncheckedImage")));
            // 
            // tspMain
            // 
            this.tspMain.Dock = System.Windows.Forms.DockStyle.None;
            this.tspMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbField,
            this.toolStripSeparator1,
            this.tsbPrintSet,
            this.tsbPrint,
            this.tsbPreview,
            this.tsbExport,
            this.toolStripSeparator2,
            this.tsbExit});
            this.tspMain.Location = new System.Drawing.Point(3, 0);
            this.tspMain.Name = "tspMain";
            this.tspMain.Size = new System.Drawing.Size(366, 25);
            this.tspMain.TabIndex = 2;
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPrintSet
            // 
            this.tsbPrintSet.Image = WFPClientRes.打印设置;
            this.tsbPrintSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrintSet.Name = "tsbPrintSet";
            this.tsbPrintSet.Size = new System.Drawing.Size(73, 22);
            this.tsbPrintSet.Text = "打印设置";
            this.tsbPrintSet.Click += new System.EventHandler(this.tsbPrintSet_Click);
            // 
            // tsbPrint
            // 
            this.tsbPrint.Image = WFPClientRes.打印;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.White;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size(49, 22);
            this.tsbPrint.Text = "打印";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsbPreview
            // 
            this.tsbPreview.Image = WFPClientRes.打印预览;
            this.tsbPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPreview.Name = "tsbPreview";
            this.tsbPreview.Size = new System.Drawing.Size(73, 22);
            this.tsbPreview.Text = "打印预览";
            this.tsbPreview.Click += new System.EventHandler(this.tsbPreview_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.Image = WFPClientRes.导出;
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
            this.tsbExit.Image = WFPClientRes.退出;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(49, 22);
            this.tsbExit.Text = "退出";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "录入时间从";
            // 
            // frmWorkFaceHistorySheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 427);
            this.Controls.Add(this.tscMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmWorkFaceHistorySheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查询工作面突出预测表单";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.tscMain.ContentPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.PerformLayout();
            this.tscMain.ResumeLayout(false);
            this.tscMain.PerformLayout();
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.ResumeLayout(false);
            this.spcTop.Panel1.ResumeLayout(false);
            this.spcTop.Panel2.ResumeLayout(false);
            this.spcTop.ResumeLayout(false);
            this.spcTopLeft.Panel1.ResumeLayout(false);
            this.spcTopLeft.Panel2.ResumeLayout(false);
            this.spcTopLeft.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQueryResult)).EndInit();
            this.tabCtrlMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tspMain.ResumeLayout(false);
            this.tspMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer tscMain;
        private System.Windows.Forms.ToolStrip tspMain;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripButton tsbPreview;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.SplitContainer spcMain;
        private System.Windows.Forms.TabControl tabCtrlMain;
        private System.Windows.Forms.TabPage tabPage1;
        private FlexCell.Grid ViewGrid1;
        private System.Windows.Forms.TabPage tabPage2;
        private FlexCell.Grid ViewGrid2;
        private System.Windows.Forms.SplitContainer spcTop;
        private System.Windows.Forms.DataGridView dgvQueryResult;
        private System.Windows.Forms.SplitContainer spcTopLeft;
        private System.Windows.Forms.Button btnResult;
        private System.Windows.Forms.Button btnQuery;
        private System.Windows.Forms.ComboBox cboBoreUseType;
        private System.Windows.Forms.ComboBox cboInputPerson;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkWorkFaceName;
        private System.Windows.Forms.CheckBox chkBoreUseType;
        private System.Windows.Forms.CheckBox chkOperator;
        private System.Windows.Forms.CheckBox chkMeasureDateFrom;
        private System.Windows.Forms.CheckBox chkMeasureDateTo;
        private System.Windows.Forms.ComboBox cboFaceName;
        private System.Windows.Forms.SaveFileDialog saveDlg;
        private System.Windows.Forms.ToolStripButton tsbPrintSet;
        private System.Windows.Forms.ToolStripButton tsbField;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
