namespace IXVOTEC.MSRP.WFPClient
{
    partial class frmPrewarningDataSheet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "S",
            "jkl",
            "lkj",
            "uio",
            "opi"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("K");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("q");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "S",
            "4",
            "7",
            "9",
            "34",
            "32",
            "23",
            "67",
            "77"}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("q");
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("Cq");
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("S");
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("q");
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("Cq");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrewarningDataSheet));
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dtpRcdTime = new System.Windows.Forms.DateTimePicker();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbCheckOut = new System.Windows.Forms.RadioButton();
            this.rbForecast = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelectWorkFace = new System.Windows.Forms.Button();
            this.txtWorkFace = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dtpMessure = new System.Windows.Forms.DateTimePicker();
            this.txtMessurePerson = new System.Windows.Forms.TextBox();
            this.txtDistanceToRefPoint = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCoal = new System.Windows.Forms.TextBox();
            this.txtStruct = new System.Windows.Forms.TextBox();
            this.txtCh4 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtMeasure = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpLocation = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cboLocationValue = new System.Windows.Forms.ComboBox();
            this.txtLocationValue = new System.Windows.Forms.TextBox();
            this.lvCurLocationData = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tpBore = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cboBoreData = new System.Windows.Forms.ComboBox();
            this.txtBoreValue = new System.Windows.Forms.TextBox();
            this.lvBoreData = new System.Windows.Forms.ListView();
            this.tpDepth = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cboDepthData = new System.Windows.Forms.ComboBox();
            this.txtDepthValue = new System.Windows.Forms.TextBox();
            this.lvDepthData = new System.Windows.Forms.ListView();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpLocation.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tpBore.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tpDepth.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.spcMain.Panel1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.spcMain.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.spcMain.Panel2.Controls.Add(this.tableLayoutPanel2);
            this.spcMain.Size = new System.Drawing.Size(681, 501);
            this.spcMain.SplitterDistance = 132;
            this.spcMain.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 148F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 133F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
            this.tableLayoutPanel1.Controls.Add(this.dtpRcdTime, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label5, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label6, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.dtpMessure, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtMessurePerson, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtDistanceToRefPoint, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label8, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label9, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtCoal, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtStruct, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtCh4, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtMeasure, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.42857F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.57143F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(681, 132);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // dtpRcdTime
            // 
            this.dtpRcdTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.dtpRcdTime.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtpRcdTime.Enabled = false;
            this.dtpRcdTime.Location = new System.Drawing.Point(542, 39);
            this.dtpRcdTime.Name = "dtpRcdTime";
            this.dtpRcdTime.Size = new System.Drawing.Size(122, 21);
            this.dtpRcdTime.TabIndex = 14;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbCheckOut);
            this.panel2.Controls.Add(this.rbForecast);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(542, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(134, 25);
            this.panel2.TabIndex = 7;
            // 
            // rbCheckOut
            // 
            this.rbCheckOut.AutoSize = true;
            this.rbCheckOut.Enabled = false;
            this.rbCheckOut.Location = new System.Drawing.Point(56, 3);
            this.rbCheckOut.Name = "rbCheckOut";
            this.rbCheckOut.Size = new System.Drawing.Size(47, 16);
            this.rbCheckOut.TabIndex = 1;
            this.rbCheckOut.Text = "效检";
            this.rbCheckOut.UseVisualStyleBackColor = true;
            // 
            // rbForecast
            // 
            this.rbForecast.AutoSize = true;
            this.rbForecast.Checked = true;
            this.rbForecast.Enabled = false;
            this.rbForecast.Location = new System.Drawing.Point(3, 3);
            this.rbForecast.Name = "rbForecast";
            this.rbForecast.Size = new System.Drawing.Size(47, 16);
            this.rbForecast.TabIndex = 0;
            this.rbForecast.TabStop = true;
            this.rbForecast.Text = "预测";
            this.rbForecast.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(228, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 31);
            this.label2.TabIndex = 4;
            this.label2.Text = "距参考点距离";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelectWorkFace);
            this.panel1.Controls.Add(this.txtWorkFace);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(79, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(142, 25);
            this.panel1.TabIndex = 2;
            // 
            // btnSelectWorkFace
            // 
            this.btnSelectWorkFace.Location = new System.Drawing.Point(100, -1);
            this.btnSelectWorkFace.Name = "btnSelectWorkFace";
            this.btnSelectWorkFace.Size = new System.Drawing.Size(39, 23);
            this.btnSelectWorkFace.TabIndex = 1;
            this.btnSelectWorkFace.Text = "...";
            this.btnSelectWorkFace.UseVisualStyleBackColor = true;
            this.btnSelectWorkFace.Click += new System.EventHandler(this.btnSelectWorkFace_Click);
            // 
            // txtWorkFace
            // 
            this.txtWorkFace.BackColor = System.Drawing.SystemColors.Control;
            this.txtWorkFace.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtWorkFace.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtWorkFace.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtWorkFace.Location = new System.Drawing.Point(0, 0);
            this.txtWorkFace.Name = "txtWorkFace";
            this.txtWorkFace.ReadOnly = true;
            this.txtWorkFace.Size = new System.Drawing.Size(94, 16);
            this.txtWorkFace.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(7, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "工作面名称";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(451, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 31);
            this.label3.TabIndex = 6;
            this.label3.Text = "数据类型";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "测量人";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(228, 36);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 29);
            this.label5.TabIndex = 10;
            this.label5.Text = "测量日期";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(451, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 29);
            this.label6.TabIndex = 12;
            this.label6.Text = "录入日期";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpMessure
            // 
            this.dtpMessure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpMessure.Location = new System.Drawing.Point(317, 39);
            this.dtpMessure.Name = "dtpMessure";
            this.dtpMessure.Size = new System.Drawing.Size(127, 21);
            this.dtpMessure.TabIndex = 15;
            this.dtpMessure.ValueChanged += new System.EventHandler(this.dtpMessure_ValueChanged);
            // 
            // txtMessurePerson
            // 
            this.txtMessurePerson.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMessurePerson.Location = new System.Drawing.Point(79, 39);
            this.txtMessurePerson.Name = "txtMessurePerson";
            this.txtMessurePerson.Size = new System.Drawing.Size(142, 21);
            this.txtMessurePerson.TabIndex = 16;
            // 
            // txtDistanceToRefPoint
            // 
            this.txtDistanceToRefPoint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDistanceToRefPoint.Location = new System.Drawing.Point(317, 7);
            this.txtDistanceToRefPoint.Name = "txtDistanceToRefPoint";
            this.txtDistanceToRefPoint.Size = new System.Drawing.Size(127, 21);
            this.txtDistanceToRefPoint.TabIndex = 17;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "工作面煤厚";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(228, 75);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(82, 12);
            this.label8.TabIndex = 8;
            this.label8.Text = "地质构造";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(451, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 12);
            this.label9.TabIndex = 8;
            this.label9.Text = "瓦斯情况";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCoal
            // 
            this.txtCoal.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCoal.Location = new System.Drawing.Point(79, 69);
            this.txtCoal.Name = "txtCoal";
            this.txtCoal.Size = new System.Drawing.Size(142, 21);
            this.txtCoal.TabIndex = 16;
            // 
            // txtStruct
            // 
            this.txtStruct.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtStruct.Location = new System.Drawing.Point(317, 69);
            this.txtStruct.Name = "txtStruct";
            this.txtStruct.Size = new System.Drawing.Size(127, 21);
            this.txtStruct.TabIndex = 16;
            // 
            // txtCh4
            // 
            this.txtCh4.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtCh4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCh4.Location = new System.Drawing.Point(542, 69);
            this.txtCh4.Name = "txtCh4";
            this.txtCh4.Size = new System.Drawing.Size(134, 21);
            this.txtCh4.TabIndex = 16;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 106);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 12);
            this.label10.TabIndex = 8;
            this.label10.Text = "防突措施";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMeasure
            // 
            this.txtMeasure.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMeasure.Location = new System.Drawing.Point(79, 100);
            this.txtMeasure.Name = "txtMeasure";
            this.txtMeasure.Size = new System.Drawing.Size(142, 21);
            this.txtMeasure.TabIndex = 16;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.tabControl1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90.28571F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.714286F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(681, 365);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpLocation);
            this.tabControl1.Controls.Add(this.tpBore);
            this.tabControl1.Controls.Add(this.tpDepth);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(675, 323);
            this.tabControl1.TabIndex = 4;
            // 
            // tpLocation
            // 
            this.tpLocation.Controls.Add(this.panel3);
            this.tpLocation.Location = new System.Drawing.Point(4, 21);
            this.tpLocation.Name = "tpLocation";
            this.tpLocation.Padding = new System.Windows.Forms.Padding(3);
            this.tpLocation.Size = new System.Drawing.Size(667, 298);
            this.tpLocation.TabIndex = 0;
            this.tpLocation.Text = "当前位置指标数据";
            this.tpLocation.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cboLocationValue);
            this.panel3.Controls.Add(this.txtLocationValue);
            this.panel3.Controls.Add(this.lvCurLocationData);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(661, 292);
            this.panel3.TabIndex = 2;
            // 
            // cboLocationValue
            // 
            this.cboLocationValue.FormattingEnabled = true;
            this.cboLocationValue.Location = new System.Drawing.Point(269, 94);
            this.cboLocationValue.Name = "cboLocationValue";
            this.cboLocationValue.Size = new System.Drawing.Size(106, 20);
            this.cboLocationValue.TabIndex = 12;
            this.cboLocationValue.Visible = false;
            this.cboLocationValue.Leave += new System.EventHandler(this.cboLocationValue_Leave);
            // 
            // txtLocationValue
            // 
            this.txtLocationValue.Location = new System.Drawing.Point(256, 67);
            this.txtLocationValue.Name = "txtLocationValue";
            this.txtLocationValue.Size = new System.Drawing.Size(89, 21);
            this.txtLocationValue.TabIndex = 11;
            this.txtLocationValue.Visible = false;
            this.txtLocationValue.Leave += new System.EventHandler(this.txtLocationValue_Leave);
            // 
            // lvCurLocationData
            // 
            this.lvCurLocationData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvCurLocationData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCurLocationData.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lvCurLocationData.FullRowSelect = true;
            this.lvCurLocationData.GridLines = true;
            this.lvCurLocationData.Location = new System.Drawing.Point(0, 0);
            this.lvCurLocationData.Name = "lvCurLocationData";
            this.lvCurLocationData.Size = new System.Drawing.Size(661, 292);
            this.lvCurLocationData.TabIndex = 2;
            this.lvCurLocationData.UseCompatibleStateImageBehavior = false;
            this.lvCurLocationData.View = System.Windows.Forms.View.Details;
            this.lvCurLocationData.DoubleClick += new System.EventHandler(this.lvCurLocationData_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "考察指标";
            this.columnHeader1.Width = 226;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "指标值";
            this.columnHeader2.Width = 226;
            // 
            // tpBore
            // 
            this.tpBore.Controls.Add(this.panel4);
            this.tpBore.Location = new System.Drawing.Point(4, 21);
            this.tpBore.Name = "tpBore";
            this.tpBore.Padding = new System.Windows.Forms.Padding(3);
            this.tpBore.Size = new System.Drawing.Size(667, 298);
            this.tpBore.TabIndex = 1;
            this.tpBore.Text = "各钻孔指标数据";
            this.tpBore.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cboBoreData);
            this.panel4.Controls.Add(this.txtBoreValue);
            this.panel4.Controls.Add(this.lvBoreData);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(661, 292);
            this.panel4.TabIndex = 2;
            // 
            // cboBoreData
            // 
            this.cboBoreData.FormattingEnabled = true;
            this.cboBoreData.Location = new System.Drawing.Point(239, 134);
            this.cboBoreData.Name = "cboBoreData";
            this.cboBoreData.Size = new System.Drawing.Size(106, 20);
            this.cboBoreData.TabIndex = 13;
            this.cboBoreData.Visible = false;
            this.cboBoreData.Leave += new System.EventHandler(this.cboBoreData_Leave);
            // 
            // txtBoreValue
            // 
            this.txtBoreValue.Location = new System.Drawing.Point(255, 53);
            this.txtBoreValue.Name = "txtBoreValue";
            this.txtBoreValue.Size = new System.Drawing.Size(89, 21);
            this.txtBoreValue.TabIndex = 7;
            this.txtBoreValue.Visible = false;
            this.txtBoreValue.Leave += new System.EventHandler(this.txtBoreValue_Leave);
            // 
            // lvBoreData
            // 
            this.lvBoreData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvBoreData.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lvBoreData.FullRowSelect = true;
            this.lvBoreData.GridLines = true;
            this.lvBoreData.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.lvBoreData.Location = new System.Drawing.Point(0, 0);
            this.lvBoreData.Name = "lvBoreData";
            this.lvBoreData.Size = new System.Drawing.Size(661, 292);
            this.lvBoreData.TabIndex = 3;
            this.lvBoreData.UseCompatibleStateImageBehavior = false;
            this.lvBoreData.View = System.Windows.Forms.View.Details;
            this.lvBoreData.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvBoreData_MouseDoubleClick);
            // 
            // tpDepth
            // 
            this.tpDepth.Controls.Add(this.panel5);
            this.tpDepth.Location = new System.Drawing.Point(4, 21);
            this.tpDepth.Name = "tpDepth";
            this.tpDepth.Size = new System.Drawing.Size(667, 298);
            this.tpDepth.TabIndex = 2;
            this.tpDepth.Text = "钻孔孔深数据";
            this.tpDepth.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.cboDepthData);
            this.panel5.Controls.Add(this.txtDepthValue);
            this.panel5.Controls.Add(this.lvDepthData);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(667, 298);
            this.panel5.TabIndex = 2;
            // 
            // cboDepthData
            // 
            this.cboDepthData.FormattingEnabled = true;
            this.cboDepthData.Location = new System.Drawing.Point(242, 137);
            this.cboDepthData.Name = "cboDepthData";
            this.cboDepthData.Size = new System.Drawing.Size(106, 20);
            this.cboDepthData.TabIndex = 13;
            this.cboDepthData.Visible = false;
            this.cboDepthData.Leave += new System.EventHandler(this.cboDepthData_Leave);
            // 
            // txtDepthValue
            // 
            this.txtDepthValue.Location = new System.Drawing.Point(250, 86);
            this.txtDepthValue.Name = "txtDepthValue";
            this.txtDepthValue.Size = new System.Drawing.Size(89, 21);
            this.txtDepthValue.TabIndex = 8;
            this.txtDepthValue.Visible = false;
            this.txtDepthValue.Leave += new System.EventHandler(this.txtDepthValue_Leave);
            // 
            // lvDepthData
            // 
            this.lvDepthData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvDepthData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDepthData.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lvDepthData.FullRowSelect = true;
            this.lvDepthData.GridLines = true;
            listViewItem7.ToolTipText = "S";
            listViewItem8.ToolTipText = "q";
            listViewItem9.ToolTipText = "Cq";
            this.lvDepthData.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9});
            this.lvDepthData.Location = new System.Drawing.Point(0, 0);
            this.lvDepthData.MultiSelect = false;
            this.lvDepthData.Name = "lvDepthData";
            this.lvDepthData.Size = new System.Drawing.Size(667, 298);
            this.lvDepthData.TabIndex = 3;
            this.lvDepthData.UseCompatibleStateImageBehavior = false;
            this.lvDepthData.View = System.Windows.Forms.View.Details;
            this.lvDepthData.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvDepthData_MouseDoubleClick);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 84.78261F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15.21739F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel3.Controls.Add(this.btnOK, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnCancel, 2, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 332);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(675, 30);
            this.tableLayoutPanel3.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(498, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(57, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(586, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(57, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmPrewarningDataSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 501);
            this.Controls.Add(this.spcMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPrewarningDataSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工作面预警指标数据录入";
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tpLocation.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tpBore.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tpDepth.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer spcMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpLocation;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox cboLocationValue;
        private System.Windows.Forms.TextBox txtLocationValue;
        private System.Windows.Forms.ListView lvCurLocationData;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TabPage tpBore;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox cboBoreData;
        private System.Windows.Forms.TextBox txtBoreValue;
        private System.Windows.Forms.ListView lvBoreData;
        private System.Windows.Forms.TabPage tpDepth;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ComboBox cboDepthData;
        private System.Windows.Forms.TextBox txtDepthValue;
        private System.Windows.Forms.ListView lvDepthData;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DateTimePicker dtpRcdTime;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbCheckOut;
        private System.Windows.Forms.RadioButton rbForecast;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSelectWorkFace;
        private System.Windows.Forms.TextBox txtWorkFace;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dtpMessure;
        private System.Windows.Forms.TextBox txtMessurePerson;
        private System.Windows.Forms.TextBox txtDistanceToRefPoint;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCoal;
        private System.Windows.Forms.TextBox txtStruct;
        private System.Windows.Forms.TextBox txtCh4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtMeasure;
    }
}
