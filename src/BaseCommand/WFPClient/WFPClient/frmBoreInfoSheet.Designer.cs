namespace IXVOTEC.MSRP.WFPClient
{
    partial class frmBoreInfoSheet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBoreInfoSheet));
            this.tscMain = new System.Windows.Forms.ToolStripContainer();
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.spcLeft = new System.Windows.Forms.SplitContainer();
            this.grpWorkFaceInfo = new System.Windows.Forms.GroupBox();
            this.tlpDugFaceInfo = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDugFaceName = new System.Windows.Forms.TextBox();
            this.txtDugFaceType = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDugClass = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpDugDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCurDugLen = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTotalDugLen = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDugTeamName = new System.Windows.Forms.TextBox();
            this.grpBoreGroupInfo = new System.Windows.Forms.GroupBox();
            this.tlpBoreGroupInfo = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.txtBoreGroupID = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtBoreUseType = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtExitsBoreCount = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtStartWorkDate = new System.Windows.Forms.TextBox();
            this.txtEndWorkDate = new System.Windows.Forms.TextBox();
            this.spcRight = new System.Windows.Forms.SplitContainer();
            this.grpBoreInfo = new System.Windows.Forms.GroupBox();
            this.tlpCoalFaceInfo = new System.Windows.Forms.TableLayoutPanel();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtCoalFaceName = new System.Windows.Forms.TextBox();
            this.txtCoalTeamName = new System.Windows.Forms.TextBox();
            this.txtMTotalLen = new System.Windows.Forms.TextBox();
            this.txtWTotalLen = new System.Windows.Forms.TextBox();
            this.txtMCurLen = new System.Windows.Forms.TextBox();
            this.txtWCurLen = new System.Windows.Forms.TextBox();
            this.dtpCoalDate = new System.Windows.Forms.DateTimePicker();
            this.txtCoalClass = new System.Windows.Forms.TextBox();
            this.InputGrid = new FlexCell.Grid();
            this.ctStripBore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ctmAddBore = new System.Windows.Forms.ToolStripMenuItem();
            this.ctmDeleteBore = new System.Windows.Forms.ToolStripMenuItem();
            this.grpBoreSketch = new System.Windows.Forms.GroupBox();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrintSet = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbPreview = new System.Windows.Forms.ToolStripButton();
            this.tsbExport = new System.Windows.Forms.ToolStripButton();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.BoreSketchCtrl = new IXVOTEC.MSRP.WFPCommon.BoreSketchUIControl();
            this.tscMain.ContentPanel.SuspendLayout();
            this.tscMain.TopToolStripPanel.SuspendLayout();
            this.tscMain.SuspendLayout();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.spcLeft.Panel1.SuspendLayout();
            this.spcLeft.Panel2.SuspendLayout();
            this.spcLeft.SuspendLayout();
            this.grpWorkFaceInfo.SuspendLayout();
            this.tlpDugFaceInfo.SuspendLayout();
            this.grpBoreGroupInfo.SuspendLayout();
            this.tlpBoreGroupInfo.SuspendLayout();
            this.spcRight.Panel1.SuspendLayout();
            this.spcRight.Panel2.SuspendLayout();
            this.spcRight.SuspendLayout();
            this.grpBoreInfo.SuspendLayout();
            this.tlpCoalFaceInfo.SuspendLayout();
            this.ctStripBore.SuspendLayout();
            this.grpBoreSketch.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tscMain
            // 
            // 
            // tscMain.ContentPanel
            // 
            this.tscMain.ContentPanel.Controls.Add(this.spcMain);
            this.tscMain.ContentPanel.Size = new System.Drawing.Size(755, 445);
            this.tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscMain.LeftToolStripPanelVisible = false;
            this.tscMain.Location = new System.Drawing.Point(0, 0);
            this.tscMain.Name = "tscMain";
            this.tscMain.RightToolStripPanelVisible = false;
            this.tscMain.Size = new System.Drawing.Size(755, 470);
            this.tscMain.TabIndex = 0;
            this.tscMain.Text = "toolStripContainer1";
            // 
            // tscMain.TopToolStripPanel
            // 
            this.tscMain.TopToolStripPanel.Controls.Add(this.toolStripMain);
            // 
            // spcMain
            // 
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Name = "spcMain";
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.Controls.Add(this.spcLeft);
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.spcRight);
            this.spcMain.Size = new System.Drawing.Size(755, 445);
            this.spcMain.SplitterDistance = 223;
            this.spcMain.TabIndex = 0;
            // 
            // spcLeft
            // 
            this.spcLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcLeft.Location = new System.Drawing.Point(0, 0);
            this.spcLeft.Name = "spcLeft";
            this.spcLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcLeft.Panel1
            // 
            this.spcLeft.Panel1.Controls.Add(this.grpWorkFaceInfo);
            // 
            // spcLeft.Panel2
            // 
            this.spcLeft.Panel2.Controls.Add(this.grpBoreGroupInfo);
            this.spcLeft.Size = new System.Drawing.Size(223, 445);
            this.spcLeft.SplitterDistance = 221;
            this.spcLeft.TabIndex = 1;
            // 
            // grpWorkFaceInfo
            // 
            this.grpWorkFaceInfo.Controls.Add(this.tlpDugFaceInfo);
            this.grpWorkFaceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpWorkFaceInfo.Location = new System.Drawing.Point(0, 0);
            this.grpWorkFaceInfo.Name = "grpWorkFaceInfo";
            this.grpWorkFaceInfo.Size = new System.Drawing.Size(223, 221);
            this.grpWorkFaceInfo.TabIndex = 0;
            this.grpWorkFaceInfo.TabStop = false;
            this.grpWorkFaceInfo.Text = "工作面基本信息";
            // 
            // tlpDugFaceInfo
            // 
            this.tlpDugFaceInfo.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpDugFaceInfo.ColumnCount = 2;
            this.tlpDugFaceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tlpDugFaceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDugFaceInfo.Controls.Add(this.label1, 0, 0);
            this.tlpDugFaceInfo.Controls.Add(this.label2, 0, 1);
            this.tlpDugFaceInfo.Controls.Add(this.txtDugFaceName, 1, 0);
            this.tlpDugFaceInfo.Controls.Add(this.txtDugFaceType, 1, 1);
            this.tlpDugFaceInfo.Controls.Add(this.label6, 0, 6);
            this.tlpDugFaceInfo.Controls.Add(this.txtDugClass, 1, 6);
            this.tlpDugFaceInfo.Controls.Add(this.label4, 0, 5);
            this.tlpDugFaceInfo.Controls.Add(this.dtpDugDate, 1, 5);
            this.tlpDugFaceInfo.Controls.Add(this.label5, 0, 4);
            this.tlpDugFaceInfo.Controls.Add(this.txtCurDugLen, 1, 4);
            this.tlpDugFaceInfo.Controls.Add(this.label3, 0, 3);
            this.tlpDugFaceInfo.Controls.Add(this.txtTotalDugLen, 1, 3);
            this.tlpDugFaceInfo.Controls.Add(this.label8, 0, 2);
            this.tlpDugFaceInfo.Controls.Add(this.txtDugTeamName, 1, 2);
            this.tlpDugFaceInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpDugFaceInfo.Location = new System.Drawing.Point(3, 17);
            this.tlpDugFaceInfo.Name = "tlpDugFaceInfo";
            this.tlpDugFaceInfo.RowCount = 7;
            this.tlpDugFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpDugFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpDugFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpDugFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpDugFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpDugFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpDugFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDugFaceInfo.Size = new System.Drawing.Size(217, 198);
            this.tlpDugFaceInfo.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "工作面名称";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "工作面类型";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDugFaceName
            // 
            this.txtDugFaceName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDugFaceName.Location = new System.Drawing.Point(100, 4);
            this.txtDugFaceName.Name = "txtDugFaceName";
            this.txtDugFaceName.ReadOnly = true;
            this.txtDugFaceName.Size = new System.Drawing.Size(113, 21);
            this.txtDugFaceName.TabIndex = 7;
            // 
            // txtDugFaceType
            // 
            this.txtDugFaceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDugFaceType.Location = new System.Drawing.Point(100, 31);
            this.txtDugFaceType.Name = "txtDugFaceType";
            this.txtDugFaceType.ReadOnly = true;
            this.txtDugFaceType.Size = new System.Drawing.Size(113, 21);
            this.txtDugFaceType.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 174);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "最近施工班次";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDugClass
            // 
            this.txtDugClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDugClass.Location = new System.Drawing.Point(100, 169);
            this.txtDugClass.Name = "txtDugClass";
            this.txtDugClass.ReadOnly = true;
            this.txtDugClass.Size = new System.Drawing.Size(113, 21);
            this.txtDugClass.TabIndex = 12;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 143);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "最近施工日期";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpDugDate
            // 
            this.dtpDugDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDugDate.Enabled = false;
            this.dtpDugDate.Location = new System.Drawing.Point(100, 139);
            this.dtpDugDate.Name = "dtpDugDate";
            this.dtpDugDate.Size = new System.Drawing.Size(113, 21);
            this.dtpDugDate.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 116);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "最近施工进尺";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCurDugLen
            // 
            this.txtCurDugLen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCurDugLen.Location = new System.Drawing.Point(100, 112);
            this.txtCurDugLen.Name = "txtCurDugLen";
            this.txtCurDugLen.ReadOnly = true;
            this.txtCurDugLen.Size = new System.Drawing.Size(113, 21);
            this.txtCurDugLen.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "掘进总进尺";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTotalDugLen
            // 
            this.txtTotalDugLen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalDugLen.Location = new System.Drawing.Point(100, 85);
            this.txtTotalDugLen.Name = "txtTotalDugLen";
            this.txtTotalDugLen.ReadOnly = true;
            this.txtTotalDugLen.Size = new System.Drawing.Size(113, 21);
            this.txtTotalDugLen.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(4, 62);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 13;
            this.label8.Text = "所属掘进队";
            // 
            // txtDugTeamName
            // 
            this.txtDugTeamName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDugTeamName.Location = new System.Drawing.Point(100, 58);
            this.txtDugTeamName.Name = "txtDugTeamName";
            this.txtDugTeamName.ReadOnly = true;
            this.txtDugTeamName.Size = new System.Drawing.Size(113, 21);
            this.txtDugTeamName.TabIndex = 14;
            // 
            // grpBoreGroupInfo
            // 
            this.grpBoreGroupInfo.Controls.Add(this.tlpBoreGroupInfo);
            this.grpBoreGroupInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoreGroupInfo.Location = new System.Drawing.Point(0, 0);
            this.grpBoreGroupInfo.Name = "grpBoreGroupInfo";
            this.grpBoreGroupInfo.Size = new System.Drawing.Size(223, 220);
            this.grpBoreGroupInfo.TabIndex = 0;
            this.grpBoreGroupInfo.TabStop = false;
            this.grpBoreGroupInfo.Text = "钻孔组信息";
            // 
            // tlpBoreGroupInfo
            // 
            this.tlpBoreGroupInfo.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpBoreGroupInfo.ColumnCount = 2;
            this.tlpBoreGroupInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tlpBoreGroupInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBoreGroupInfo.Controls.Add(this.label7, 0, 0);
            this.tlpBoreGroupInfo.Controls.Add(this.txtBoreGroupID, 1, 0);
            this.tlpBoreGroupInfo.Controls.Add(this.label9, 0, 1);
            this.tlpBoreGroupInfo.Controls.Add(this.txtBoreUseType, 1, 1);
            this.tlpBoreGroupInfo.Controls.Add(this.label19, 0, 2);
            this.tlpBoreGroupInfo.Controls.Add(this.txtExitsBoreCount, 1, 2);
            this.tlpBoreGroupInfo.Controls.Add(this.label10, 0, 3);
            this.tlpBoreGroupInfo.Controls.Add(this.label20, 0, 4);
            this.tlpBoreGroupInfo.Controls.Add(this.txtStartWorkDate, 1, 3);
            this.tlpBoreGroupInfo.Controls.Add(this.txtEndWorkDate, 1, 4);
            this.tlpBoreGroupInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpBoreGroupInfo.Location = new System.Drawing.Point(3, 17);
            this.tlpBoreGroupInfo.Name = "tlpBoreGroupInfo";
            this.tlpBoreGroupInfo.RowCount = 5;
            this.tlpBoreGroupInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpBoreGroupInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpBoreGroupInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpBoreGroupInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpBoreGroupInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpBoreGroupInfo.Size = new System.Drawing.Size(217, 137);
            this.tlpBoreGroupInfo.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "当前钻孔组号";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBoreGroupID
            // 
            this.txtBoreGroupID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoreGroupID.Location = new System.Drawing.Point(100, 4);
            this.txtBoreGroupID.Name = "txtBoreGroupID";
            this.txtBoreGroupID.ReadOnly = true;
            this.txtBoreGroupID.Size = new System.Drawing.Size(113, 21);
            this.txtBoreGroupID.TabIndex = 13;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(4, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(89, 12);
            this.label9.TabIndex = 14;
            this.label9.Text = "钻孔组类型";
            // 
            // txtBoreUseType
            // 
            this.txtBoreUseType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoreUseType.Location = new System.Drawing.Point(100, 31);
            this.txtBoreUseType.Name = "txtBoreUseType";
            this.txtBoreUseType.ReadOnly = true;
            this.txtBoreUseType.Size = new System.Drawing.Size(113, 21);
            this.txtBoreUseType.TabIndex = 18;
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(4, 62);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(89, 12);
            this.label19.TabIndex = 19;
            this.label19.Text = "已有钻孔个数";
            // 
            // txtExitsBoreCount
            // 
            this.txtExitsBoreCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExitsBoreCount.Location = new System.Drawing.Point(100, 58);
            this.txtExitsBoreCount.Name = "txtExitsBoreCount";
            this.txtExitsBoreCount.ReadOnly = true;
            this.txtExitsBoreCount.Size = new System.Drawing.Size(113, 21);
            this.txtExitsBoreCount.TabIndex = 20;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 89);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 12);
            this.label10.TabIndex = 21;
            this.label10.Text = "开始施工日期";
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(4, 116);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(89, 12);
            this.label20.TabIndex = 22;
            this.label20.Text = "结束施工日期";
            // 
            // txtStartWorkDate
            // 
            this.txtStartWorkDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStartWorkDate.Location = new System.Drawing.Point(100, 85);
            this.txtStartWorkDate.Name = "txtStartWorkDate";
            this.txtStartWorkDate.ReadOnly = true;
            this.txtStartWorkDate.Size = new System.Drawing.Size(113, 21);
            this.txtStartWorkDate.TabIndex = 23;
            // 
            // txtEndWorkDate
            // 
            this.txtEndWorkDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEndWorkDate.Location = new System.Drawing.Point(100, 112);
            this.txtEndWorkDate.Name = "txtEndWorkDate";
            this.txtEndWorkDate.ReadOnly = true;
            this.txtEndWorkDate.Size = new System.Drawing.Size(113, 21);
            this.txtEndWorkDate.TabIndex = 24;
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
            this.spcRight.Panel1.Controls.Add(this.grpBoreInfo);
            // 
            // spcRight.Panel2
            // 
            this.spcRight.Panel2.Controls.Add(this.grpBoreSketch);
            this.spcRight.Size = new System.Drawing.Size(528, 445);
            this.spcRight.SplitterDistance = 329;
            this.spcRight.TabIndex = 0;
            this.spcRight.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spcRight_SplitterMoved);
            this.spcRight.SizeChanged += new System.EventHandler(this.spcRight_SizeChanged);
            // 
            // grpBoreInfo
            // 
            this.grpBoreInfo.Controls.Add(this.tlpCoalFaceInfo);
            this.grpBoreInfo.Controls.Add(this.InputGrid);
            this.grpBoreInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoreInfo.Location = new System.Drawing.Point(0, 0);
            this.grpBoreInfo.Name = "grpBoreInfo";
            this.grpBoreInfo.Size = new System.Drawing.Size(528, 329);
            this.grpBoreInfo.TabIndex = 1;
            this.grpBoreInfo.TabStop = false;
            this.grpBoreInfo.Text = "组内钻孔信息";
            // 
            // tlpCoalFaceInfo
            // 
            this.tlpCoalFaceInfo.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpCoalFaceInfo.ColumnCount = 2;
            this.tlpCoalFaceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tlpCoalFaceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCoalFaceInfo.Controls.Add(this.label11, 0, 0);
            this.tlpCoalFaceInfo.Controls.Add(this.label12, 0, 1);
            this.tlpCoalFaceInfo.Controls.Add(this.label13, 0, 2);
            this.tlpCoalFaceInfo.Controls.Add(this.label14, 0, 3);
            this.tlpCoalFaceInfo.Controls.Add(this.label15, 0, 4);
            this.tlpCoalFaceInfo.Controls.Add(this.label16, 0, 5);
            this.tlpCoalFaceInfo.Controls.Add(this.label17, 0, 6);
            this.tlpCoalFaceInfo.Controls.Add(this.label18, 0, 7);
            this.tlpCoalFaceInfo.Controls.Add(this.txtCoalFaceName, 1, 0);
            this.tlpCoalFaceInfo.Controls.Add(this.txtCoalTeamName, 1, 1);
            this.tlpCoalFaceInfo.Controls.Add(this.txtMTotalLen, 1, 2);
            this.tlpCoalFaceInfo.Controls.Add(this.txtWTotalLen, 1, 3);
            this.tlpCoalFaceInfo.Controls.Add(this.txtMCurLen, 1, 4);
            this.tlpCoalFaceInfo.Controls.Add(this.txtWCurLen, 1, 5);
            this.tlpCoalFaceInfo.Controls.Add(this.dtpCoalDate, 1, 6);
            this.tlpCoalFaceInfo.Controls.Add(this.txtCoalClass, 1, 7);
            this.tlpCoalFaceInfo.Location = new System.Drawing.Point(51, 79);
            this.tlpCoalFaceInfo.Name = "tlpCoalFaceInfo";
            this.tlpCoalFaceInfo.RowCount = 8;
            this.tlpCoalFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpCoalFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpCoalFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpCoalFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpCoalFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpCoalFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpCoalFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpCoalFaceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpCoalFaceInfo.Size = new System.Drawing.Size(212, 215);
            this.tlpCoalFaceInfo.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(4, 8);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "工作面名称";
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(4, 35);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(89, 12);
            this.label12.TabIndex = 1;
            this.label12.Text = "所属采煤队";
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(4, 62);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "机巷总进尺";
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(4, 89);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(89, 12);
            this.label14.TabIndex = 3;
            this.label14.Text = "风巷总进尺";
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(4, 116);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(89, 12);
            this.label15.TabIndex = 4;
            this.label15.Text = "最近机巷进尺";
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(4, 143);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(89, 12);
            this.label16.TabIndex = 5;
            this.label16.Text = "最近风巷进尺";
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(4, 170);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(89, 12);
            this.label17.TabIndex = 6;
            this.label17.Text = "最近施工日期";
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(4, 197);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(89, 12);
            this.label18.TabIndex = 7;
            this.label18.Text = "最近施工班次";
            // 
            // txtCoalFaceName
            // 
            this.txtCoalFaceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCoalFaceName.Location = new System.Drawing.Point(100, 4);
            this.txtCoalFaceName.Name = "txtCoalFaceName";
            this.txtCoalFaceName.ReadOnly = true;
            this.txtCoalFaceName.Size = new System.Drawing.Size(108, 21);
            this.txtCoalFaceName.TabIndex = 8;
            // 
            // txtCoalTeamName
            // 
            this.txtCoalTeamName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCoalTeamName.Location = new System.Drawing.Point(100, 31);
            this.txtCoalTeamName.Name = "txtCoalTeamName";
            this.txtCoalTeamName.ReadOnly = true;
            this.txtCoalTeamName.Size = new System.Drawing.Size(108, 21);
            this.txtCoalTeamName.TabIndex = 9;
            // 
            // txtMTotalLen
            // 
            this.txtMTotalLen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMTotalLen.Location = new System.Drawing.Point(100, 58);
            this.txtMTotalLen.Name = "txtMTotalLen";
            this.txtMTotalLen.ReadOnly = true;
            this.txtMTotalLen.Size = new System.Drawing.Size(108, 21);
            this.txtMTotalLen.TabIndex = 10;
            // 
            // txtWTotalLen
            // 
            this.txtWTotalLen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWTotalLen.Location = new System.Drawing.Point(100, 85);
            this.txtWTotalLen.Name = "txtWTotalLen";
            this.txtWTotalLen.ReadOnly = true;
            this.txtWTotalLen.Size = new System.Drawing.Size(108, 21);
            this.txtWTotalLen.TabIndex = 11;
            // 
            // txtMCurLen
            // 
            this.txtMCurLen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMCurLen.Location = new System.Drawing.Point(100, 112);
            this.txtMCurLen.Name = "txtMCurLen";
            this.txtMCurLen.ReadOnly = true;
            this.txtMCurLen.Size = new System.Drawing.Size(108, 21);
            this.txtMCurLen.TabIndex = 12;
            // 
            // txtWCurLen
            // 
            this.txtWCurLen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWCurLen.Location = new System.Drawing.Point(100, 139);
            this.txtWCurLen.Name = "txtWCurLen";
            this.txtWCurLen.ReadOnly = true;
            this.txtWCurLen.Size = new System.Drawing.Size(108, 21);
            this.txtWCurLen.TabIndex = 13;
            // 
            // dtpCoalDate
            // 
            this.dtpCoalDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpCoalDate.Enabled = false;
            this.dtpCoalDate.Location = new System.Drawing.Point(100, 166);
            this.dtpCoalDate.Name = "dtpCoalDate";
            this.dtpCoalDate.Size = new System.Drawing.Size(108, 21);
            this.dtpCoalDate.TabIndex = 14;
            // 
            // txtCoalClass
            // 
            this.txtCoalClass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCoalClass.Location = new System.Drawing.Point(100, 193);
            this.txtCoalClass.Name = "txtCoalClass";
            this.txtCoalClass.ReadOnly = true;
            this.txtCoalClass.Size = new System.Drawing.Size(108, 21);
            this.txtCoalClass.TabIndex = 15;
            // 
            // InputGrid
            // 
            this.InputGrid.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("InputGrid.CheckedImage")));
            this.InputGrid.ContextMenuStrip = this.ctStripBore;
            this.InputGrid.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.InputGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InputGrid.Font = new System.Drawing.Font("宋体", 9F);
            this.InputGrid.Location = new System.Drawing.Point(3, 17);
            this.InputGrid.Name = "InputGrid";
            this.InputGrid.Rows = 1;
            this.InputGrid.Size = new System.Drawing.Size(522, 309);
            this.InputGrid.TabIndex = 0;
            this.InputGrid.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("InputGrid.UncheckedImage")));
            this.InputGrid.LeaveCell += new FlexCell.Grid.LeaveCellEventHandler(this.InputGrid_LeaveCell);
            this.InputGrid.LeaveRow += new FlexCell.Grid.LeaveRowEventHandler(this.InputGrid_LeaveRow);
            // 
            // ctStripBore
            // 
            this.ctStripBore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctmAddBore,
            this.ctmDeleteBore});
            this.ctStripBore.Name = "ctStripBore";
            this.ctStripBore.Size = new System.Drawing.Size(119, 48);
            this.ctStripBore.Opening += new System.ComponentModel.CancelEventHandler(this.ctStripBore_Opening);
            // 
            // ctmAddBore
            // 
            this.ctmAddBore.Name = "ctmAddBore";
            this.ctmAddBore.Size = new System.Drawing.Size(118, 22);
            this.ctmAddBore.Text = "添加钻孔";
            this.ctmAddBore.Click += new System.EventHandler(this.ctmAddBore_Click);
            // 
            // ctmDeleteBore
            // 
            this.ctmDeleteBore.Name = "ctmDeleteBore";
            this.ctmDeleteBore.Size = new System.Drawing.Size(118, 22);
            this.ctmDeleteBore.Text = "删除钻孔";
            this.ctmDeleteBore.Click += new System.EventHandler(this.ctmDeleteBore_Click);
            // 
            // grpBoreSketch
            // 
            this.grpBoreSketch.Controls.Add(this.BoreSketchCtrl);
            this.grpBoreSketch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoreSketch.Location = new System.Drawing.Point(0, 0);
            this.grpBoreSketch.Name = "grpBoreSketch";
            this.grpBoreSketch.Size = new System.Drawing.Size(528, 112);
            this.grpBoreSketch.TabIndex = 0;
            this.grpBoreSketch.TabStop = false;
            this.grpBoreSketch.Text = "钻孔布置图";
            // 
            // toolStripMain
            // 
            this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpen,
            this.tsbSave,
            this.tsbCancel,
            this.toolStripSeparator1,
            this.tsbPrintSet,
            this.tsbPrint,
            this.tsbPreview,
            this.tsbExport,
            this.tsbExit});
            this.toolStripMain.Location = new System.Drawing.Point(3, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(458, 25);
            this.toolStripMain.TabIndex = 0;
            // 
            // tsbOpen
            // 
            this.tsbOpen.Image = WFPClientRes.打开;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(49, 22);
            this.tsbOpen.Text = "打开";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            this.tsbSave.Image = WFPClientRes.保存;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Black;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(49, 22);
            this.tsbSave.Text = "保存";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbCancel
            // 
            this.tsbCancel.Image = WFPClientRes.取消;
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
            // tsbExit
            // 
            this.tsbExit.Image = WFPClientRes.退出;
            this.tsbExit.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.tsbExit.Name = "tsbExit";
            this.tsbExit.Size = new System.Drawing.Size(49, 22);
            this.tsbExit.Text = "退出";
            this.tsbExit.Click += new System.EventHandler(this.tsbExit_Click);
            // 
            // BoreSketchCtrl
            // 
            this.BoreSketchCtrl.AutoSize = true;
            this.BoreSketchCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BoreSketchCtrl.Location = new System.Drawing.Point(3, 17);
            this.BoreSketchCtrl.Name = "BoreSketchCtrl";
            this.BoreSketchCtrl.Size = new System.Drawing.Size(522, 92);
            this.BoreSketchCtrl.TabIndex = 0;
            // 
            // frmBoreInfoSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(755, 470);
            this.Controls.Add(this.tscMain);
            this.Name = "frmBoreInfoSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "录入工作面钻孔信息";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBoreInfoSheet_FormClosing);
            this.Load += new System.EventHandler(this.frmBoreInfoSheet_Load);
            this.tscMain.ContentPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.PerformLayout();
            this.tscMain.ResumeLayout(false);
            this.tscMain.PerformLayout();
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.ResumeLayout(false);
            this.spcLeft.Panel1.ResumeLayout(false);
            this.spcLeft.Panel2.ResumeLayout(false);
            this.spcLeft.ResumeLayout(false);
            this.grpWorkFaceInfo.ResumeLayout(false);
            this.tlpDugFaceInfo.ResumeLayout(false);
            this.tlpDugFaceInfo.PerformLayout();
            this.grpBoreGroupInfo.ResumeLayout(false);
            this.tlpBoreGroupInfo.ResumeLayout(false);
            this.tlpBoreGroupInfo.PerformLayout();
            this.spcRight.Panel1.ResumeLayout(false);
            this.spcRight.Panel2.ResumeLayout(false);
            this.spcRight.ResumeLayout(false);
            this.grpBoreInfo.ResumeLayout(false);
            this.tlpCoalFaceInfo.ResumeLayout(false);
            this.tlpCoalFaceInfo.PerformLayout();
            this.ctStripBore.ResumeLayout(false);
            this.grpBoreSketch.ResumeLayout(false);
            this.grpBoreSketch.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer tscMain;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbCancel;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbPrintSet;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripButton tsbPreview;
        private System.Windows.Forms.ToolStripButton tsbExport;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.SplitContainer spcMain;
        private System.Windows.Forms.GroupBox grpBoreGroupInfo;
        private System.Windows.Forms.TableLayoutPanel tlpBoreGroupInfo;
        private System.Windows.Forms.SplitContainer spcLeft;
        private System.Windows.Forms.GroupBox grpWorkFaceInfo;
        private System.Windows.Forms.TableLayoutPanel tlpDugFaceInfo;
        private System.Windows.Forms.SplitContainer spcRight;
        private System.Windows.Forms.GroupBox grpBoreInfo;
        private FlexCell.Grid InputGrid;
        private System.Windows.Forms.GroupBox grpBoreSketch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtDugFaceName;
        private System.Windows.Forms.TextBox txtDugFaceType;
        private System.Windows.Forms.TextBox txtTotalDugLen;
        private System.Windows.Forms.TextBox txtCurDugLen;
        private System.Windows.Forms.DateTimePicker dtpDugDate;
        private System.Windows.Forms.TextBox txtDugClass;
        private System.Windows.Forms.TextBox txtBoreGroupID;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtDugTeamName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ContextMenuStrip ctStripBore;
        private System.Windows.Forms.ToolStripMenuItem ctmAddBore;
        private System.Windows.Forms.ToolStripMenuItem ctmDeleteBore;
        private System.Windows.Forms.TextBox txtBoreUseType;
        private System.Windows.Forms.TableLayoutPanel tlpCoalFaceInfo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtCoalFaceName;
        private System.Windows.Forms.TextBox txtCoalTeamName;
        private System.Windows.Forms.TextBox txtMTotalLen;
        private System.Windows.Forms.TextBox txtWTotalLen;
        private System.Windows.Forms.TextBox txtMCurLen;
        private System.Windows.Forms.TextBox txtWCurLen;
        private System.Windows.Forms.DateTimePicker dtpCoalDate;
        private System.Windows.Forms.TextBox txtCoalClass;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtExitsBoreCount;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtStartWorkDate;
        private System.Windows.Forms.TextBox txtEndWorkDate;
        private IXVOTEC.MSRP.WFPCommon.BoreSketchUIControl BoreSketchCtrl;
    }
}
