namespace IXVOTEC.MSRP.WFPClient
{
    partial class frmWorkFaceGuiDefine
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkFaceGuiDefine));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.spcLeft = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lvwAllGuiInfo = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnUnSelAll = new System.Windows.Forms.Button();
            this.btnSelAll = new System.Windows.Forms.Button();
            this.btnGuiToLeft = new System.Windows.Forms.Button();
            this.btnGuiToRight = new System.Windows.Forms.Button();
            this.grpWorkFaceInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.txtWorkFaceName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboWorkFaceType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMineName = new System.Windows.Forms.TextBox();
            this.btnSelectWorkFace = new System.Windows.Forms.Button();
            this.txtWorkFaceCode = new System.Windows.Forms.TextBox();
            this.btnAddDefaultGui = new System.Windows.Forms.Button();
            this.spcRight = new System.Windows.Forms.SplitContainer();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lvwUsedGuiInfo = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.spcRightBottom = new System.Windows.Forms.SplitContainer();
            this.spcRightMiddle = new System.Windows.Forms.SplitContainer();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lvwAllQunGuiValue = new System.Windows.Forms.ListView();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.btnUnSelAllUsedGui = new System.Windows.Forms.Button();
            this.btnSelAllUsedGui = new System.Windows.Forms.Button();
            this.txtHelp = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.spcLeft.Panel1.SuspendLayout();
            this.spcLeft.Panel2.SuspendLayout();
            this.spcLeft.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grpWorkFaceInfo.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.spcRight.Panel1.SuspendLayout();
            this.spcRight.Panel2.SuspendLayout();
            this.spcRight.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.spcRightBottom.Panel1.SuspendLayout();
            this.spcRightBottom.Panel2.SuspendLayout();
            this.spcRightBottom.SuspendLayout();
            this.spcRightMiddle.Panel1.SuspendLayout();
            this.spcRightMiddle.Panel2.SuspendLayout();
            this.spcRightMiddle.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.spcLeft);
            this.toolStripContainer1.ContentPanel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(785, 418);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(785, 440);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanelVisible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(785, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // spcLeft
            // 
            this.spcLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcLeft.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcLeft.Location = new System.Drawing.Point(0, 6);
            this.spcLeft.Name = "spcLeft";
            // 
            // spcLeft.Panel1
            // 
            this.spcLeft.Panel1.Controls.Add(this.tableLayoutPanel2);
            this.spcLeft.Panel1.Controls.Add(this.grpWorkFaceInfo);
            // 
            // spcLeft.Panel2
            // 
            this.spcLeft.Panel2.Controls.Add(this.spcRight);
            this.spcLeft.Size = new System.Drawing.Size(785, 412);
            this.spcLeft.SplitterDistance = 293;
            this.spcLeft.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 132);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 85.31468F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.68532F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(293, 280);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lvwAllGuiInfo);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(287, 232);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "所有可用预警指标";
            // 
            // lvwAllGuiInfo
            // 
            this.lvwAllGuiInfo.CheckBoxes = true;
            this.lvwAllGuiInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader15,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.lvwAllGuiInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwAllGuiInfo.FullRowSelect = true;
            this.lvwAllGuiInfo.GridLines = true;
            this.lvwAllGuiInfo.HideSelection = false;
            this.lvwAllGuiInfo.Location = new System.Drawing.Point(3, 17);
            this.lvwAllGuiInfo.Name = "lvwAllGuiInfo";
            this.lvwAllGuiInfo.Size = new System.Drawing.Size(281, 212);
            this.lvwAllGuiInfo.TabIndex = 1;
            this.lvwAllGuiInfo.UseCompatibleStateImageBehavior = false;
            this.lvwAllGuiInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "指标编号";
            this.columnHeader1.Width = 79;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "中文名称";
            this.columnHeader2.Width = 97;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "英文名称";
            this.columnHeader3.Width = 97;
            // 
            // columnHeader15
            // 
            this.columnHeader15.Text = "属性类型";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "指标单位";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "定义者";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "定义时间";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "备注";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnUnSelAll);
            this.panel2.Controls.Add(this.btnSelAll);
            this.panel2.Controls.Add(this.btnGuiToLeft);
            this.panel2.Controls.Add(this.btnGuiToRight);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 241);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(287, 36);
            this.panel2.TabIndex = 7;
            // 
            // btnUnSelAll
            // 
            this.btnUnSelAll.Location = new System.Drawing.Point(82, 6);
            this.btnUnSelAll.Name = "btnUnSelAll";
            this.btnUnSelAll.Size = new System.Drawing.Size(66, 26);
            this.btnUnSelAll.TabIndex = 5;
            this.btnUnSelAll.Text = "全部取消";
            this.btnUnSelAll.UseVisualStyleBackColor = true;
            this.btnUnSelAll.Click += new System.EventHandler(this.btnUnSelectAll_Click);
            // 
            // btnSelAll
            // 
            this.btnSelAll.Location = new System.Drawing.Point(4, 6);
            this.btnSelAll.Name = "btnSelAll";
            this.btnSelAll.Size = new System.Drawing.Size(66, 26);
            this.btnSelAll.TabIndex = 5;
            this.btnSelAll.Text = "全部选择";
            this.btnSelAll.UseVisualStyleBackColor = true;
            this.btnSelAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnGuiToLeft
            // 
            this.btnGuiToLeft.Location = new System.Drawing.Point(180, 6);
            this.btnGuiToLeft.Name = "btnGuiToLeft";
            this.btnGuiToLeft.Size = new System.Drawing.Size(36, 28);
            this.btnGuiToLeft.TabIndex = 4;
            this.btnGuiToLeft.Text = "<<";
            this.btnGuiToLeft.UseVisualStyleBackColor = true;
            this.btnGuiToLeft.Click += new System.EventHandler(this.btnGuiToLeft_Click);
            // 
            // btnGuiToRight
            // 
            this.btnGuiToRight.Location = new System.Drawing.Point(240, 6);
            this.btnGuiToRight.Name = "btnGuiToRight";
            this.btnGuiToRight.Size = new System.Drawing.Size(36, 28);
            this.btnGuiToRight.TabIndex = 3;
            this.btnGuiToRight.Text = ">>";
            this.btnGuiToRight.UseVisualStyleBackColor = true;
            this.btnGuiToRight.Click += new System.EventHandler(this.btnGuiToRight_Click);
            // 
            // grpWorkFaceInfo
            // 
            this.grpWorkFaceInfo.Controls.Add(this.tableLayoutPanel1);
            this.grpWorkFaceInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpWorkFaceInfo.Location = new System.Drawing.Point(0, 0);
            this.grpWorkFaceInfo.Name = "grpWorkFaceInfo";
            this.grpWorkFaceInfo.Size = new System.Drawing.Size(293, 132);
            this.grpWorkFaceInfo.TabIndex = 4;
            this.grpWorkFaceInfo.TabStop = false;
            this.grpWorkFaceInfo.Text = "工作面信息";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.80952F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.19048F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtWorkFaceName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboWorkFaceType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtMineName, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnSelectWorkFace, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtWorkFaceCode, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnAddDefaultGui, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(287, 112);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(4, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 29);
            this.label4.TabIndex = 6;
            this.label4.Text = "所属煤矿";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWorkFaceName
            // 
            this.txtWorkFaceName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWorkFaceName.Location = new System.Drawing.Point(79, 58);
            this.txtWorkFaceName.Name = "txtWorkFaceName";
            this.txtWorkFaceName.ReadOnly = true;
            this.txtWorkFaceName.Size = new System.Drawing.Size(90, 21);
            this.txtWorkFaceName.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "工作面编码";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 26);
            this.label2.TabIndex = 2;
            this.label2.Text = "工作面类型";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboWorkFaceType
            // 
            this.cboWorkFaceType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboWorkFaceType.Enabled = false;
            this.cboWorkFaceType.FormattingEnabled = true;
            this.cboWorkFaceType.Location = new System.Drawing.Point(79, 31);
            this.cboWorkFaceType.Name = "cboWorkFaceType";
            this.cboWorkFaceType.Size = new System.Drawing.Size(90, 20);
            this.cboWorkFaceType.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(4, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 26);
            this.label3.TabIndex = 4;
            this.label3.Text = "工作面名称";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMineName
            // 
            this.txtMineName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMineName.Location = new System.Drawing.Point(79, 85);
            this.txtMineName.Name = "txtMineName";
            this.txtMineName.ReadOnly = true;
            this.txtMineName.Size = new System.Drawing.Size(90, 21);
            this.txtMineName.TabIndex = 7;
            // 
            // btnSelectWorkFace
            // 
            this.btnSelectWorkFace.Location = new System.Drawing.Point(176, 4);
            this.btnSelectWorkFace.Name = "btnSelectWorkFace";
            this.btnSelectWorkFace.Size = new System.Drawing.Size(32, 20);
            this.btnSelectWorkFace.TabIndex = 8;
            this.btnSelectWorkFace.Text = "...";
            this.btnSelectWorkFace.UseVisualStyleBackColor = true;
            this.btnSelectWorkFace.Click += new System.EventHandler(this.btnSelectWorkFace_Click);
            // 
            // txtWorkFaceCode
            // 
            this.txtWorkFaceCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWorkFaceCode.Location = new System.Drawing.Point(79, 4);
            this.txtWorkFaceCode.Name = "txtWorkFaceCode";
            this.txtWorkFaceCode.ReadOnly = true;
            this.txtWorkFaceCode.Size = new System.Drawing.Size(90, 21);
            this.txtWorkFaceCode.TabIndex = 9;
            // 
            // btnAddDefaultGui
            // 
            this.btnAddDefaultGui.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddDefaultGui.Enabled = false;
            this.btnAddDefaultGui.Location = new System.Drawing.Point(176, 31);
            this.btnAddDefaultGui.Name = "btnAddDefaultGui";
            this.btnAddDefaultGui.Size = new System.Drawing.Size(87, 20);
            this.btnAddDefaultGui.TabIndex = 10;
            this.btnAddDefaultGui.Text = "添加默认指标";
            this.toolTip1.SetToolTip(this.btnAddDefaultGui, "对于采煤面和煤巷掘进面,添加Smax,Δh2,对于石门,添加K1,Δh2.\r\n默认指标将以突出预测表单的形式输入");
            this.btnAddDefaultGui.UseVisualStyleBackColor = true;
            this.btnAddDefaultGui.Click += new System.EventHandler(this.btnAddDefaultGui_Click);
            // 
            // spcRight
            // 
            this.spcRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.spcRight.Location = new System.Drawing.Point(0, 0);
            this.spcRight.Name = "spcRight";
            this.spcRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcRight.Panel1
            // 
            this.spcRight.Panel1.Controls.Add(this.groupBox2);
            // 
            // spcRight.Panel2
            // 
            this.spcRight.Panel2.Controls.Add(this.spcRightBottom);
            this.spcRight.Size = new System.Drawing.Size(488, 412);
            this.spcRight.SplitterDistance = 160;
            this.spcRight.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lvwUsedGuiInfo);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(488, 160);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "当前工作面已经使用的指标";
            // 
            // lvwUsedGuiInfo
            // 
            this.lvwUsedGuiInfo.CheckBoxes = true;
            this.lvwUsedGuiInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader17,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader14});
            this.lvwUsedGuiInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwUsedGuiInfo.FullRowSelect = true;
            this.lvwUsedGuiInfo.GridLines = true;
            this.lvwUsedGuiInfo.HideSelection = false;
            this.lvwUsedGuiInfo.Location = new System.Drawing.Point(3, 17);
            this.lvwUsedGuiInfo.MultiSelect = false;
            this.lvwUsedGuiInfo.Name = "lvwUsedGuiInfo";
            this.lvwUsedGuiInfo.Size = new System.Drawing.Size(482, 140);
            this.lvwUsedGuiInfo.TabIndex = 0;
            this.lvwUsedGuiInfo.UseCompatibleStateImageBehavior = false;
            this.lvwUsedGuiInfo.View = System.Windows.Forms.View.Details;
            this.lvwUsedGuiInfo.Click += new System.EventHandler(this.lvwUsedGuiInfo_Click);
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "指标编号";
            this.columnHeader8.Width = 73;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "中文名称";
            this.columnHeader9.Width = 111;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "英文名称";
            this.columnHeader10.Width = 102;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Text = "属性类型";
            this.columnHeader17.Width = 96;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "指标单位";
            this.columnHeader11.Width = 68;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "定义者";
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "定义时间";
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "备注";
            // 
            // spcRightBottom
            // 
            this.spcRightBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcRightBottom.Location = new System.Drawing.Point(0, 0);
            this.spcRightBottom.Name = "spcRightBottom";
            this.spcRightBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcRightBottom.Panel1
            // 
            this.spcRightBottom.Panel1.Controls.Add(this.spcRightMiddle);
            // 
            // spcRightBottom.Panel2
            // 
            this.spcRightBottom.Panel2.Controls.Add(this.txtHelp);
            this.spcRightBottom.Panel2.Controls.Add(this.btnOK);
            this.spcRightBottom.Panel2.Controls.Add(this.btnCancel);
            this.spcRightBottom.Size = new System.Drawing.Size(488, 248);
            this.spcRightBottom.SplitterDistance = 136;
            this.spcRightBottom.TabIndex = 1;
            // 
            // spcRightMiddle
            // 
            this.spcRightMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcRightMiddle.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.spcRightMiddle.Location = new System.Drawing.Point(0, 0);
            this.spcRightMiddle.Name = "spcRightMiddle";
            // 
            // spcRightMiddle.Panel1
            // 
            this.spcRightMiddle.Panel1.Controls.Add(this.groupBox4);
            // 
            // spcRightMiddle.Panel2
            // 
            this.spcRightMiddle.Panel2.Controls.Add(this.btnUnSelAllUsedGui);
            this.spcRightMiddle.Panel2.Controls.Add(this.btnSelAllUsedGui);
            this.spcRightMiddle.Size = new System.Drawing.Size(488, 136);
            this.spcRightMiddle.SplitterDistance = 396;
            this.spcRightMiddle.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lvwAllQunGuiValue);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(396, 136);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "在给定指标中选择一组临界值";
            // 
            // lvwAllQunGuiValue
            // 
            this.lvwAllQunGuiValue.CheckBoxes = true;
            this.lvwAllQunGuiValue.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader16,
            this.columnHeader18,
            this.columnHeader19,
            this.columnHeader20,
            this.columnHeader21,
            this.columnHeader22});
            this.lvwAllQunGuiValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwAllQunGuiValue.FullRowSelect = true;
            this.lvwAllQunGuiValue.GridLines = true;
            this.lvwAllQunGuiValue.HideSelection = false;
            this.lvwAllQunGuiValue.Location = new System.Drawing.Point(3, 17);
            this.lvwAllQunGuiValue.Name = "lvwAllQunGuiValue";
            this.lvwAllQunGuiValue.Size = new System.Drawing.Size(390, 116);
            this.lvwAllQunGuiValue.TabIndex = 0;
            this.lvwAllQunGuiValue.UseCompatibleStateImageBehavior = false;
            this.lvwAllQunGuiValue.View = System.Windows.Forms.View.Details;
            this.lvwAllQunGuiValue.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwAllQunGuiValue_ItemChecked);
            // 
            // columnHeader16
            // 
            this.columnHeader16.Text = "临界值编号";
            this.columnHeader16.Width = 78;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "临界值";
            this.columnHeader18.Width = 59;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "比较方式";
            this.columnHeader19.Width = 70;
            // 
            // columnHeader20
            // 
            this.columnHeader20.Text = "定义者";
            // 
            // columnHeader21
            // 
            this.columnHeader21.Text = "定义时间";
            this.columnHeader21.Width = 69;
            // 
            // columnHeader22
            // 
            this.columnHeader22.Text = "备注";
            // 
            // btnUnSelAllUsedGui
            // 
            this.btnUnSelAllUsedGui.Location = new System.Drawing.Point(11, 71);
            this.btnUnSelAllUsedGui.Name = "btnUnSelAllUsedGui";
            this.btnUnSelAllUsedGui.Size = new System.Drawing.Size(66, 26);
            this.btnUnSelAllUsedGui.TabIndex = 7;
            this.btnUnSelAllUsedGui.Text = "全部取消";
            this.btnUnSelAllUsedGui.UseVisualStyleBackColor = true;
            this.btnUnSelAllUsedGui.Click += new System.EventHandler(this.btnUnSelAllUsedGui_Click);
            // 
            // btnSelAllUsedGui
            // 
            this.btnSelAllUsedGui.Location = new System.Drawing.Point(11, 40);
            this.btnSelAllUsedGui.Name = "btnSelAllUsedGui";
            this.btnSelAllUsedGui.Size = new System.Drawing.Size(66, 26);
            this.btnSelAllUsedGui.TabIndex = 6;
            this.btnSelAllUsedGui.Text = "全部选择";
            this.btnSelAllUsedGui.UseVisualStyleBackColor = true;
            this.btnSelAllUsedGui.Click += new System.EventHandler(this.btnSelAllUsedGui_Click);
            // 
            // txtHelp
            // 
            this.txtHelp.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtHelp.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtHelp.Location = new System.Drawing.Point(0, 0);
            this.txtHelp.Multiline = true;
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.ReadOnly = true;
            this.txtHelp.Size = new System.Drawing.Size(396, 108);
            this.txtHelp.TabIndex = 2;
            this.txtHelp.Text = "重要说明:\r\n    1.如果定量指标没有定义临界值，则不能选为工作面的预警指标。\r\n    2.在保存修改时，将自" +
                "动添加用于通过突出预测表单输入的默认指标，因为没有默认指标，突出预测表单将不能正常输入指标值。"; 
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(410, 24);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 26);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "保存";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(410, 59);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 26);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "关闭";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmWorkFaceGuiDefine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(785, 440);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmWorkFaceGuiDefine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选取工作面预警指标";
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.spcLeft.Panel1.ResumeLayout(false);
            this.spcLeft.Panel2.ResumeLayout(false);
            this.spcLeft.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.grpWorkFaceInfo.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.spcRight.Panel1.ResumeLayout(false);
            this.spcRight.Panel2.ResumeLayout(false);
            this.spcRight.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.spcRightBottom.Panel1.ResumeLayout(false);
            this.spcRightBottom.Panel2.ResumeLayout(false);
            this.spcRightBottom.Panel2.PerformLayout();
            this.spcRightBottom.ResumeLayout(false);
            this.spcRightMiddle.Panel1.ResumeLayout(false);
            this.spcRightMiddle.Panel2.ResumeLayout(false);
            this.spcRightMiddle.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer spcLeft;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView lvwAllGuiInfo;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnGuiToLeft;
        private System.Windows.Forms.Button btnGuiToRight;
        private System.Windows.Forms.GroupBox grpWorkFaceInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtWorkFaceName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboWorkFaceType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMineName;
        private System.Windows.Forms.SplitContainer spcRight;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListView lvwUsedGuiInfo;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.SplitContainer spcRightMiddle;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ListView lvwAllQunGuiValue;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnUnSelAll;
        private System.Windows.Forms.Button btnSelAll;
        private System.Windows.Forms.Button btnUnSelAllUsedGui;
        private System.Windows.Forms.Button btnSelAllUsedGui;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private System.Windows.Forms.Button btnSelectWorkFace;
        private System.Windows.Forms.TextBox txtWorkFaceCode;
        private System.Windows.Forms.Button btnAddDefaultGui;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SplitContainer spcRightBottom;
        private System.Windows.Forms.TextBox txtHelp;
    }
}
