/*
 * Provides a Windows Forms window that lists every base Gui record in the SQL Server database and
 * lets the user add a new one or change an existing one. The protected constructor reads the
 * lookup code/name pairs into NameValueCollections, loads the source-name aliases and then fills
 * m_AllGuiInfoList and the bound DataTable. Entry is therefore through the static
 * MaintainerBaseGuiInfo overloads, which also set the current user. Combo boxes show names only;
 * each SelectedIndexChanged handler maps the shown name back to its code and caches the enum or
 * key in that combo's Tag. Toolbar and grid clicks switch between add and edit mode through
 * m_IsNewGui, and btnSave_Click builds or updates the object from those Tags through
 * LoadGuiInfoFromUIControl, calls SaveToDB and then adds or replaces the matching grid row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;

using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.MSRPCommonUI;
using IXVOTEC.MSRP.CommonUI;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.CommonUI.SimpleReport;


namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 预警指标基础属性信息维护窗口
    /// </summary>
    internal class frmBaseGuiDefine : Form
    {

        /// <summary>
        /// InitUIControl matches each constant against the TypeName column to pick the rows that
        /// fill one of the NameValueCollections below, so changing a value here changes which
        /// database rows end up in that combo box.
        /// </summary>
        private const string CEffectType = "EffectType";   //指标效用类型在指标类型表中的标识
        private const string CPurposeType = "PurposeType";   //指标用途类型在指标类型表中的标识
        private const string CPhysicsType = "PhysicsType";   //指标物理类型在指标类型表中的标识
        private const string CPropertyType = "PropertyType";   //指标属性类型在指标类型表中的标识
        private const string CDimensionType = "DimensionType";   //指标空间类型在指标类型表中的标识
        private const string CProcessType = "ProcessType";   //指标处理类型在指标类型表中的标识
        private const string CValueOuterRefType = "ValueOuterRefType";   //指标外部引入源类型在指标类型表中的标识
        private const string CInputType = "InputType";   //指标输入类型在指标类型表中的标识

        #region 界面控件

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// BeginEditGui fills this grid with the work faces that SearchWorkFaceInfoByGui returns
        /// for the selected GuiID, and clears it when that search fails.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvUseCurGuiWorkFaceInfo;
        /// <summary>
        /// Starts disabled in InitializeComponent and is enabled only by the 新建指标 and 修改指标 toolbar
        /// cases, so clicking a grid row alone leaves these fields disabled until one of those has
        /// been used.
        /// </summary>
        private System.Windows.Forms.GroupBox grpInputArea;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Bound to the DataTable built by GetInitDataTable; that table's primary key on 指标编号 is
        /// what UpdateDataGridRow and BeginEditGui use to tie a grid row back to its entry in
        /// m_AllGuiInfoList.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvAllGuiInfo;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox txtDefPerson;
        private System.Windows.Forms.ComboBox cboDimensionType;
        private System.Windows.Forms.TextBox txtGuiID;
        private System.Windows.Forms.TextBox txtGuiChName;
        private System.Windows.Forms.TextBox txtGuiEnName;
        private System.Windows.Forms.TextBox txtGuiUnit;
        /// <summary>
        /// Like the other lookup combo boxes this holds display names only;
        /// cboEffectType_SelectedIndexChanged stores the matching EnumGuiEffectType in its Tag, and
        /// btnSave_Click, btnDefineCustomCalcFunc_Click and cboProcessType_Validating derive the
        /// property type from that Tag.
        /// </summary>
        private System.Windows.Forms.ComboBox cboEffectType;
        private System.Windows.Forms.ComboBox cboPurposeType;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdoUsePrewarningNo;
        private System.Windows.Forms.RadioButton rdoUsePrewarningYes;
        private System.Windows.Forms.ComboBox cboProcessType;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnDefineCustomCalcFunc;
        /// <summary>
        /// Read-only: LoadAGuiInfoToEdit sets its text from CalcExpression, and
        /// LoadGuiInfoFromUIControl passes it, trimmed, to SetGuiProcessProperty when the process
        /// type is CustomFunc.
        /// </summary>
        private System.Windows.Forms.TextBox txtCalcExpression;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rdoOutputVisibleNo;
        private System.Windows.Forms.RadioButton rdoOutputVisibleYes;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton rdoIsUsedNo;
        private System.Windows.Forms.RadioButton rdoIsUsedYes;
        /// <summary>
        /// Disabled and display-only; LoadGuiInfoFromUIControl stamps DefTime with DateTime.Now at
        /// save rather than reading this picker.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpDefTime;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbPrintview;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cboOuterRefType;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rdoInputVisibleNo;
        private System.Windows.Forms.RadioButton rdoInputVisibleYes;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cboInputType;
        private System.Windows.Forms.Label label19;
        /// <summary>
        /// Items are the alias values of m_AllowOuterRefFieldOrGui; the selected entry's key, not
        /// its text, is cached in Tag and saved as the source name.
        /// </summary>
        private System.Windows.Forms.ComboBox cboOuterRefFieldOrGui;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Shows FuncChName values from m_DestineFuncColl; its Tag holds the FuncEnName key of the
        /// last selection that passed the purpose-compatibility check.
        /// </summary>
        private System.Windows.Forms.ComboBox cboDestineFunc;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripStatusLabel sslblCurUserName;
        private System.Windows.Forms.ToolStripStatusLabel sslblCurState;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripButton toolStripButton9;

        #endregion

        /// <summary>
        /// Owns toolTip1, which is created with this container; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set only by the two-argument MaintainerBaseGuiInfo overload, to the owner the window is
        /// shown with; the one-argument overload leaves it null.
        /// </summary>
        private Form m_ParentForm = null;

        /// <summary>
        /// Keyed by GuiID, so iteration follows ascending ID. LoadDataToDataGridView stores a
        /// QulGuiInfo here for rows whose PropertyType is Qualitative and a QunGuiInfo for any
        /// other value, and btnSave_Click adds newly saved ones; SortedList.Add throws on a
        /// repeated GuiID.
        /// </summary>
        private SortedList<int, WFPGuiBaseInfo> m_AllGuiInfoList = new SortedList<int, WFPGuiBaseInfo>();    //所有指标组成的列表
        /// <summary>
        /// Keyed by the login ID stored in the DefPerson column. FillDataTableByOneGuiInfo indexes
        /// it directly, so a Gui whose DefPerson is not cached here throws KeyNotFoundException and
        /// that row is left out of the grid.
        /// </summary>
        private SortedList<string, UserBaseInfo> m_AllDefPersonInfo = new SortedList<string, UserBaseInfo>();    //指标定义人员对象列表

        /// <summary>
        /// Points at the object in m_AllGuiInfoList chosen by BeginEditGui, or at the fresh object
        /// btnSave_Click creates in add mode; LoadGuiInfoFromUIControl and SaveToDB act on it.
        /// </summary>
        private WFPGuiBaseInfo m_CurGuiInfo = null;    //当前编辑中的指标对象

        /// <summary>
        /// True from the 新建指标 toolbar case until a save or cancel. It decides whether btnSave_Click
        /// and btnDefineCustomCalcFunc_Click build a new object, and whether the saved object is
        /// appended as a new grid row or replaces an existing one.
        /// </summary>
        private bool m_IsNewGui = false;   //是否添加状态
        /// <summary>
        /// Set to true on entering edit mode and cleared by save and cancel, alongside m_IsNewGui.
        /// </summary>
        private bool m_IsEditing = false;   //是否编辑状态

        /// <summary>
        /// Keys are ClassCode strings and values are ClassName strings, so an enum is looked up by
        /// its integer text: a GuiEffectType whose underlying value is 2 reads the entry under key
        /// "2". GetEnumValueByDescript does the reverse lookup from a shown name.
        /// </summary>
        private NameValueCollection m_EffectTypeColl = new NameValueCollection();    //指标效用类型键值对列表

        private NameValueCollection m_PurposeTypeColl = new NameValueCollection();    //指标用途类型键值对列表
        private NameValueCollection m_PropertyTypeColl = new NameValueCollection();    //指标属性类型键值对列表
        private NameValueCollection m_DimensionTypeColl = new NameValueCollection();    //指标空间类型键值对列表
        private NameValueCollection m_PhysicsTypeColl = new NameValueCollection();    //指标物理类型键值对列表

        /// <summary>
        /// Besides display, this supplies the items of cboProcessType; InitUIControl clears the
        /// three items the designer put there and refills the combo from this collection.
        /// </summary>
        private NameValueCollection m_ProcessTypeColl = new NameValueCollection();    //指标处理类型键值对列表
        private NameValueCollection m_ValueOuterRefTypeColl = new NameValueCollection();    //指标外部引入类型键值对列表
        private NameValueCollection m_InputTypeColl = new NameValueCollection();    //定性指标输入类型键值对列表

        /// <summary>
        /// Maps FuncEnName to FuncChName; the English name is the key saved on the object, and the
        /// Chinese name is what cboDestineFunc shows.
        /// </summary>
        private NameValueCollection m_DestineFuncColl = new NameValueCollection();    //预定义函数名称列表
        /// <summary>
        /// Maps FuncEnName to the function's purpose code as integer text, with
        /// EnumGuiPurposeType.Else used when the database value is null;
        /// cboDestineFunc_SelectedIndexChanged converts it back with Convert.ToInt32.
        /// </summary>
        private NameValueCollection m_DestineFuncPurposeColl = new NameValueCollection();  //预定义函数用途类型列表
        private SortedList<string, EnumGuiEffectType> m_DestineFuncEffectList = new SortedList<string, EnumGuiEffectType>();

        //可引入当前指标的字段名称和指标名称集合键值集合,键表示指标英文名称或字段名称,值表示中文别名
        private NameValueCollection m_AllowOuterRefFieldOrGui = new NameValueCollection();

        //所有可引入的字段名称和指标名称集合键值集合,键表示指标英文名称或字段名称,值表示中文别名
        private NameValueCollection m_AllOuteerRefFieldOrGui = null;

        /// <summary>
        /// 管理指标的默认构造方法
        /// </summary>
        protected frmBaseGuiDefine()
        {
            // Must come first, because InitUIControl fills combo boxes that only exist after this
            // call.
            InitializeComponent();
            // Selecting index 0 in each filled combo here fires its SelectedIndexChanged handler,
            // which is what gives each combo's Tag its first value.
            InitUIControl(true);
            // Has to run before LoadDataToDataGridView, because FillDataTableByOneGuiInfo indexes
            // this collection for every QunGuiInfo row; if it were still null, those rows would
            // throw and be dropped from the grid.
            m_AllOuteerRefFieldOrGui = GetAllOuterRefFieldOrGuiAliasName();
            LoadDataToDataGridView();
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Builds the layout. The left pane is a 19-row, two-column table of labels and inputs with
        /// Save and Cancel below it; the right pane stacks the all-Gui grid over the work-face
        /// grid; the toolbar and status strip sit in the ToolStripContainer. It wires the event
        /// handlers, starts grpInputArea, btnSave and btnCancel disabled, and checks each Yes
        /// radio.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBaseGuiDefine));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sslblCurUserName = new System.Windows.Forms.ToolStripStatusLabel();
            this.sslblCurState = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.grpInputArea = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtDefPerson = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cboDimensionType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtGuiID = new System.Windows.Forms.TextBox();
            this.txtGuiChName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtGuiEnName = new System.Windows.Forms.TextBox();
            this.txtGuiUnit = new System.Windows.Forms.TextBox();
            this.cboEffectType = new System.Windows.Forms.ComboBox();
            this.cboPurposeType = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoUsePrewarningNo = new System.Windows.Forms.RadioButton();
            this.rdoUsePrewarningYes = new System.Windows.Forms.RadioButton();
            this.cboProcessType = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDefineCustomCalcFunc = new System.Windows.Forms.Button();
            this.txtCalcExpression = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rdoOutputVisibleNo = new System.Windows.Forms.RadioButton();
            this.rdoOutputVisibleYes = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rdoIsUsedNo = new System.Windows.Forms.RadioButton();
            this.rdoIsUsedYes = new System.Windows.Forms.RadioButton();
            this.label17 = new System.Windows.Forms.Label();
            this.dtpDefTime = new System.Windows.Forms.DateTimePicker();
            this.cboOuterRefType = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdoInputVisibleNo = new System.Windows.Forms.RadioButton();
            this.rdoInputVisibleYes = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.cboInputType = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cboOuterRefFieldOrGui = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.cboDestineFunc = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgvAllGuiInfo = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvUseCurGuiWorkFaceInfo = new System.Windows.Forms.DataGridView();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPrintview = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.grpInputArea.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllGuiInfo)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUseCurGuiWorkFaceInfo)).BeginInit();
            this.toolStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Padding = new System.Windows.Forms.Padding(6);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(895, 654);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(895, 701);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripMain);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sslblCurUserName,
            this.sslblCurState});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(895, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // sslblCurUserName
            // 
            this.sslblCurUserName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.sslblCurUserName.Name = "sslblCurUserName";
            this.sslblCurUserName.Size = new System.Drawing.Size(87, 17);
            this.sslblCurUserName.Text = "当前操作用户:";
            // 
            // sslblCurState
            // 
            this.sslblCurState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.sslblCurState.Name = "sslblCurState";
            this.sslblCurState.Size = new System.Drawing.Size(87, 17);
            this.sslblCurState.Text = "当前操作状态:";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(6, 6);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(883, 642);
            this.splitContainer1.SplitterDistance = 334;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.grpInputArea);
            this.splitContainer2.Panel2.Controls.Add(this.btnCancel);
            this.splitContainer2.Panel2.Controls.Add(this.btnSave);
            this.splitContainer2.Size = new System.Drawing.Size(334, 642);
            this.splitContainer2.SplitterDistance = 532;
            this.splitContainer2.TabIndex = 0;
            // 
            // grpInputArea
            // 
            this.grpInputArea.Controls.Add(this.tableLayoutPanel1);
            this.grpInputArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpInputArea.Enabled = false;
            this.grpInputArea.Location = new System.Drawing.Point(0, 0);
            this.grpInputArea.Name = "grpInputArea";
            this.grpInputArea.Padding = new System.Windows.Forms.Padding(0);
            this.grpInputArea.Size = new System.Drawing.Size(334, 532);
            this.grpInputArea.TabIndex = 0;
            this.grpInputArea.TabStop = false;
            this.grpInputArea.Text = "基础指标信息";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 41.2844F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 58.7156F));
            this.tableLayoutPanel1.Controls.Add(this.txtDefPerson, 1, 17);
            this.tableLayoutPanel1.Controls.Add(this.label14, 0, 17);
            this.tableLayoutPanel1.Controls.Add(this.label15, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.label13, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.label10, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cboDimensionType, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtGuiID, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtGuiChName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtGuiEnName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtGuiUnit, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboEffectType, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboPurposeType, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cboProcessType, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 15);
            this.tableLayoutPanel1.Controls.Add(this.label16, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 1, 16);
            this.tableLayoutPanel1.Controls.Add(this.label17, 0, 18);
            this.tableLayoutPanel1.Controls.Add(this.dtpDefTime, 1, 18);
            this.tableLayoutPanel1.Controls.Add(this.cboOuterRefType, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.label18, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.label12, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.cboInputType, 1, 14);
            this.tableLayoutPanel1.Controls.Add(this.label19, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.cboOuterRefFieldOrGui, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.label20, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.cboDestineFunc, 1, 12);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 14);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 19;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(334, 518);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // txtDefPerson
            // 
            this.txtDefPerson.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDefPerson.Location = new System.Drawing.Point(141, 463);
            this.txtDefPerson.Name = "txtDefPerson";
            this.txtDefPerson.ReadOnly = true;
            this.txtDefPerson.Size = new System.Drawing.Size(189, 21);
            this.txtDefPerson.TabIndex = 15;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Location = new System.Drawing.Point(4, 460);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(130, 26);
            this.label14.TabIndex = 29;
            this.label14.Text = "定义人姓名";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Location = new System.Drawing.Point(4, 406);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(130, 26);
            this.label15.TabIndex = 27;
            this.label15.Text = "是否允许界面输出";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Location = new System.Drawing.Point(4, 379);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(130, 26);
            this.label13.TabIndex = 24;
            this.label13.Text = "输入界面类型";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Location = new System.Drawing.Point(4, 244);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(130, 28);
            this.label11.TabIndex = 20;
            this.label11.Text = "自定义函数表达式";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Location = new System.Drawing.Point(4, 217);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(130, 26);
            this.label10.TabIndex = 18;
            this.label10.Text = "指标处理类型";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(4, 190);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(130, 26);
            this.label9.TabIndex = 16;
            this.label9.Text = "是否直接用于预警";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboDimensionType
            // 
            this.cboDimensionType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboDimensionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDimensionType.FormattingEnabled = true;
            this.cboDimensionType.Location = new System.Drawing.Point(141, 166);
            this.cboDimensionType.Name = "cboDimensionType";
            this.cboDimensionType.Size = new System.Drawing.Size(189, 20);
            this.cboDimensionType.TabIndex = 9;
            this.cboDimensionType.SelectedIndexChanged += new System.EventHandler(this.cboDimensionType_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Location = new System.Drawing.Point(4, 163);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(130, 26);
            this.label8.TabIndex = 14;
            this.label8.Text = "指标空间类型";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(4, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 26);
            this.label6.TabIndex = 0;
            this.label6.Text = "指标用途类型";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(4, 109);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(130, 26);
            this.label5.TabIndex = 0;
            this.label5.Text = "指标效用类型";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(4, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(130, 26);
            this.label4.TabIndex = 0;
            this.label4.Text = "指标单位名称";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 26);
            this.label2.TabIndex = 0;
            this.label2.Text = "指标中文名称";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "指标自动编号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGuiID
            // 
            this.txtGuiID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGuiID.Location = new System.Drawing.Point(141, 4);
            this.txtGuiID.Name = "txtGuiID";
            this.txtGuiID.ReadOnly = true;
            this.txtGuiID.Size = new System.Drawing.Size(189, 21);
            this.txtGuiID.TabIndex = 1;
            // 
            // txtGuiChName
            // 
            this.txtGuiChName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGuiChName.Location = new System.Drawing.Point(141, 31);
            this.txtGuiChName.Name = "txtGuiChName";
            this.txtGuiChName.Size = new System.Drawing.Size(189, 21);
            this.txtGuiChName.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(4, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 26);
            this.label3.TabIndex = 0;
            this.label3.Text = "指标英文名称";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGuiEnName
            // 
            this.txtGuiEnName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGuiEnName.Location = new System.Drawing.Point(141, 58);
            this.txtGuiEnName.Name = "txtGuiEnName";
            this.txtGuiEnName.Size = new System.Drawing.Size(189, 21);
            this.txtGuiEnName.TabIndex = 3;
            // 
            // txtGuiUnit
            // 
            this.txtGuiUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGuiUnit.Location = new System.Drawing.Point(141, 85);
            this.txtGuiUnit.Name = "txtGuiUnit";
            this.txtGuiUnit.Size = new System.Drawing.Size(189, 21);
            this.txtGuiUnit.TabIndex = 4;
            // 
            // cboEffectType
            // 
            this.cboEffectType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboEffectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEffectType.FormattingEnabled = true;
            this.cboEffectType.Location = new System.Drawing.Point(141, 112);
            this.cboEffectType.Name = "cboEffectType";
            this.cboEffectType.Size = new System.Drawing.Size(189, 20);
            this.cboEffectType.TabIndex = 5;
            this.cboEffectType.SelectedIndexChanged += new System.EventHandler(this.cboEffectType_SelectedIndexChanged);
            // 
            // cboPurposeType
            // 
            this.cboPurposeType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboPurposeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPurposeType.FormattingEnabled = true;
            this.cboPurposeType.Location = new System.Drawing.Point(141, 139);
            this.cboPurposeType.Name = "cboPurposeType";
            this.cboPurposeType.Size = new System.Drawing.Size(189, 20);
            this.cboPurposeType.TabIndex = 6;
            this.cboPurposeType.SelectedIndexChanged += new System.EventHandler(this.cboPurposeType_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdoUsePrewarningNo);
            this.panel1.Controls.Add(this.rdoUsePrewarningYes);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(141, 193);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(189, 20);
            this.panel1.TabIndex = 17;
            // 
            // rdoUsePrewarningNo
            // 
            this.rdoUsePrewarningNo.AutoSize = true;
            this.rdoUsePrewarningNo.Location = new System.Drawing.Point(89, 2);
            this.rdoUsePrewarningNo.Name = "rdoUsePrewarningNo";
            this.rdoUsePrewarningNo.Size = new System.Drawing.Size(35, 16);
            this.rdoUsePrewarningNo.TabIndex = 1;
            this.rdoUsePrewarningNo.Text = "否";
            this.rdoUsePrewarningNo.UseVisualStyleBackColor = true;
            // 
            // rdoUsePrewarningYes
            // 
            this.rdoUsePrewarningYes.AutoSize = true;
            this.rdoUsePrewarningYes.Checked = true;
            this.rdoUsePrewarningYes.Location = new System.Drawing.Point(7, 2);
            this.rdoUsePrewarningYes.Name = "rdoUsePrewarningYes";
            this.rdoUsePrewarningYes.Size = new System.Drawing.Size(35, 16);
            this.rdoUsePrewarningYes.TabIndex = 0;
            this.rdoUsePrewarningYes.TabStop = true;
            this.rdoUsePrewarningYes.Text = "是";
            this.rdoUsePrewarningYes.UseVisualStyleBackColor = true;
            // 
            // cboProcessType
            // 
            this.cboProcessType.DisplayMember = "1";
            this.cboProcessType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboProcessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProcessType.FormattingEnabled = true;
            this.cboProcessType.Items.AddRange(new object[] {
            "直接计算",
            "自定义函数计算",
            "从其它表引入"});
            this.cboProcessType.Location = new System.Drawing.Point(141, 220);
            this.cboProcessType.Name = "cboProcessType";
            this.cboProcessType.Size = new System.Drawing.Size(189, 20);
            this.cboProcessType.TabIndex = 10;
            this.cboProcessType.Validating += new System.ComponentModel.CancelEventHandler(this.cboProcessType_Validating);
            this.cboProcessType.SelectedIndexChanged += new System.EventHandler(this.cboProcessType_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDefineCustomCalcFunc);
            this.panel2.Controls.Add(this.txtCalcExpression);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(141, 247);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(189, 22);
            this.panel2.TabIndex = 21;
            // 
            // btnDefineCustomCalcFunc
            // 
            this.btnDefineCustomCalcFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDefineCustomCalcFunc.Location = new System.Drawing.Point(159, 0);
            this.btnDefineCustomCalcFunc.Name = "btnDefineCustomCalcFunc";
            this.btnDefineCustomCalcFunc.Size = new System.Drawing.Size(30, 22);
            this.btnDefineCustomCalcFunc.TabIndex = 1;
            this.btnDefineCustomCalcFunc.Text = "...";
            this.btnDefineCustomCalcFunc.UseVisualStyleBackColor = true;
            this.btnDefineCustomCalcFunc.Click += new System.EventHandler(this.btnDefineCustomCalcFunc_Click);
            // 
            // txtCalcExpression
            // 
            this.txtCalcExpression.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtCalcExpression.Location = new System.Drawing.Point(0, 0);
            this.txtCalcExpression.Name = "txtCalcExpression";
            this.txtCalcExpression.ReadOnly = true;
            this.txtCalcExpression.Size = new System.Drawing.Size(159, 21);
            this.txtCalcExpression.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rdoOutputVisibleNo);
            this.panel4.Controls.Add(this.rdoOutputVisibleYes);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(141, 409);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(189, 20);
            this.panel4.TabIndex = 28;
            // 
            // rdoOutputVisibleNo
            // 
            this.rdoOutputVisibleNo.AutoSize = true;
            this.rdoOutputVisibleNo.Location = new System.Drawing.Point(89, 1);
            this.rdoOutputVisibleNo.Name = "rdoOutputVisibleNo";
            this.rdoOutputVisibleNo.Size = new System.Drawing.Size(35, 16);
            this.rdoOutputVisibleNo.TabIndex = 1;
            this.rdoOutputVisibleNo.Text = "否";
            this.rdoOutputVisibleNo.UseVisualStyleBackColor = true;
            // 
            // rdoOutputVisibleYes
            // 
            this.rdoOutputVisibleYes.AutoSize = true;
            this.rdoOutputVisibleYes.Checked = true;
            this.rdoOutputVisibleYes.Location = new System.Drawing.Point(7, 1);
            this.rdoOutputVisibleYes.Name = "rdoOutputVisibleYes";
            this.rdoOutputVisibleYes.Size = new System.Drawing.Size(35, 16);
            this.rdoOutputVisibleYes.TabIndex = 0;
            this.rdoOutputVisibleYes.TabStop = true;
            this.rdoOutputVisibleYes.Text = "是";
            this.rdoOutputVisibleYes.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label16.Location = new System.Drawing.Point(4, 433);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(130, 26);
            this.label16.TabIndex = 30;
            this.label16.Text = "是否在使用";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rdoIsUsedNo);
            this.panel5.Controls.Add(this.rdoIsUsedYes);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(141, 436);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(189, 20);
            this.panel5.TabIndex = 31;
            // 
            // rdoIsUsedNo
            // 
            this.rdoIsUsedNo.AutoSize = true;
            this.rdoIsUsedNo.Location = new System.Drawing.Point(89, 1);
            this.rdoIsUsedNo.Name = "rdoIsUsedNo";
            this.rdoIsUsedNo.Size = new System.Drawing.Size(35, 16);
            this.rdoIsUsedNo.TabIndex = 1;
            this.rdoIsUsedNo.Text = "否";
            this.rdoIsUsedNo.UseVisualStyleBackColor = true;
            // 
            // rdoIsUsedYes
            // 
            this.rdoIsUsedYes.AutoSize = true;
            this.rdoIsUsedYes.Checked = true;
            this.rdoIsUsedYes.Location = new System.Drawing.Point(7, 1);
            this.rdoIsUsedYes.Name = "rdoIsUsedYes";
            this.rdoIsUsedYes.Size = new System.Drawing.Size(35, 16);
            this.rdoIsUsedYes.TabIndex = 0;
            this.rdoIsUsedYes.TabStop = true;
            this.rdoIsUsedYes.Text = "是";
            this.rdoIsUsedYes.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label17.Location = new System.Drawing.Point(4, 487);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(130, 30);
            this.label17.TabIndex = 33;
            this.label17.Text = "定义时间";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtpDefTime
            // 
            this.dtpDefTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpDefTime.Enabled = false;
            this.dtpDefTime.Location = new System.Drawing.Point(141, 490);
            this.dtpDefTime.Name = "dtpDefTime";
            this.dtpDefTime.Size = new System.Drawing.Size(189, 21);
            this.dtpDefTime.TabIndex = 16;
            // 
            // cboOuterRefType
            // 
            this.cboOuterRefType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboOuterRefType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOuterRefType.FormattingEnabled = true;
            this.cboOuterRefType.Location = new System.Drawing.Point(141, 276);
            this.cboOuterRefType.Name = "cboOuterRefType";
            this.cboOuterRefType.Size = new System.Drawing.Size(189, 20);
            this.cboOuterRefType.TabIndex = 11;
            this.cboOuterRefType.SelectedIndexChanged += new System.EventHandler(this.cboOuterRefType_SelectedIndexChanged);
            this.cboOuterRefType.Click += new System.EventHandler(this.cboOuterRefType_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label18.Location = new System.Drawing.Point(4, 273);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(130, 24);
            this.label18.TabIndex = 36;
            this.label18.Text = "从其它表引入";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdoInputVisibleNo);
            this.panel3.Controls.Add(this.rdoInputVisibleYes);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(141, 355);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(189, 20);
            this.panel3.TabIndex = 37;
            // 
            // rdoInputVisibleNo
            // 
            this.rdoInputVisibleNo.AutoSize = true;
            this.rdoInputVisibleNo.Location = new System.Drawing.Point(73, 3);
            this.rdoInputVisibleNo.Name = "rdoInputVisibleNo";
            this.rdoInputVisibleNo.Size = new System.Drawing.Size(35, 16);
            this.rdoInputVisibleNo.TabIndex = 1;
            this.rdoInputVisibleNo.Text = "否";
            this.rdoInputVisibleNo.UseVisualStyleBackColor = true;
            // 
            // rdoInputVisibleYes
            // 
            this.rdoInputVisibleYes.AutoSize = true;
            this.rdoInputVisibleYes.Checked = true;
            this.rdoInputVisibleYes.Location = new System.Drawing.Point(7, 3);
            this.rdoInputVisibleYes.Name = "rdoInputVisibleYes";
            this.rdoInputVisibleYes.Size = new System.Drawing.Size(35, 16);
            this.rdoInputVisibleYes.TabIndex = 0;
            this.rdoInputVisibleYes.TabStop = true;
            this.rdoInputVisibleYes.Text = "是";
            this.rdoInputVisibleYes.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Location = new System.Drawing.Point(4, 352);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(130, 26);
            this.label12.TabIndex = 38;
            this.label12.Text = "是否允许界面输入";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboInputType
            // 
            this.cboInputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboInputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInputType.FormattingEnabled = true;
            this.cboInputType.Location = new System.Drawing.Point(141, 382);
            this.cboInputType.Name = "cboInputType";
            this.cboInputType.Size = new System.Drawing.Size(189, 20);
            this.cboInputType.TabIndex = 14;
            this.cboInputType.SelectedIndexChanged += new System.EventHandler(this.cboInputType_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label19.Location = new System.Drawing.Point(4, 298);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(130, 26);
            this.label19.TabIndex = 40;
            this.label19.Text = "引入字段名或指标名";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboOuterRefFieldOrGui
            // 
            this.cboOuterRefFieldOrGui.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboOuterRefFieldOrGui.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOuterRefFieldOrGui.FormattingEnabled = true;
            this.cboOuterRefFieldOrGui.Location = new System.Drawing.Point(141, 301);
            this.cboOuterRefFieldOrGui.Name = "cboOuterRefFieldOrGui";
            this.cboOuterRefFieldOrGui.Size = new System.Drawing.Size(189, 20);
            this.cboOuterRefFieldOrGui.TabIndex = 12;
            this.cboOuterRefFieldOrGui.SelectedIndexChanged += new System.EventHandler(this.cboOuterRefFieldOrGui_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label20.Location = new System.Drawing.Point(4, 325);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(130, 26);
            this.label20.TabIndex = 42;
            this.label20.Text = "预定义函数名称";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboDestineFunc
            // 
            this.cboDestineFunc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboDestineFunc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDestineFunc.FormattingEnabled = true;
            this.cboDestineFunc.Location = new System.Drawing.Point(141, 328);
            this.cboDestineFunc.Name = "cboDestineFunc";
            this.cboDestineFunc.Size = new System.Drawing.Size(189, 20);
            this.cboDestineFunc.TabIndex = 13;
            this.cboDestineFunc.SelectedIndexChanged += new System.EventHandler(this.cboDestineFunc_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(166, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(58, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.groupBox3);
            this.splitContainer3.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer3.Size = new System.Drawing.Size(545, 642);
            this.splitContainer3.SplitterDistance = 510;
            this.splitContainer3.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgvAllGuiInfo);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(545, 510);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "所有基础指标信息";
            // 
            // dgvAllGuiInfo
            // 
            this.dgvAllGuiInfo.AllowUserToAddRows = false;
            this.dgvAllGuiInfo.AllowUserToDeleteRows = false;
            this.dgvAllGuiInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAllGuiInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAllGuiInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAllGuiInfo.Location = new System.Drawing.Point(3, 17);
            this.dgvAllGuiInfo.MultiSelect = false;
            this.dgvAllGuiInfo.Name = "dgvAllGuiInfo";
            this.dgvAllGuiInfo.ReadOnly = true;
            this.dgvAllGuiInfo.RowTemplate.Height = 23;
            this.dgvAllGuiInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAllGuiInfo.Size = new System.Drawing.Size(539, 490);
            this.dgvAllGuiInfo.TabIndex = 1;
            this.dgvAllGuiInfo.Click += new System.EventHandler(this.dgvAllGuiInfo_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvUseCurGuiWorkFaceInfo);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(545, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "已经使用当前指标的工作面";
            // 
            // dgvUseCurGuiWorkFaceInfo
            // 
            this.dgvUseCurGuiWorkFaceInfo.AllowUserToAddRows = false;
            this.dgvUseCurGuiWorkFaceInfo.AllowUserToDeleteRows = false;
            this.dgvUseCurGuiWorkFaceInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvUseCurGuiWorkFaceInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvUseCurGuiWorkFaceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUseCurGuiWorkFaceInfo.Location = new System.Drawing.Point(3, 17);
            this.dgvUseCurGuiWorkFaceInfo.MultiSelect = false;
            this.dgvUseCurGuiWorkFaceInfo.Name = "dgvUseCurGuiWorkFaceInfo";
            this.dgvUseCurGuiWorkFaceInfo.ReadOnly = true;
            this.dgvUseCurGuiWorkFaceInfo.RowTemplate.Height = 23;
            this.dgvUseCurGuiWorkFaceInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUseCurGuiWorkFaceInfo.Size = new System.Drawing.Size(539, 108);
            this.dgvUseCurGuiWorkFaceInfo.TabIndex = 0;
            // 
            // toolStripMain
            // 
            this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton3,
            this.toolStripSeparator1,
            this.toolStripButton4,
            this.toolStripButton8,
            this.toolStripButton9,
            this.toolStripSeparator2,
            this.tsbPrintview,
            this.toolStripButton6,
            this.toolStripSeparator3,
            this.toolStripButton7});
            this.toolStripMain.Location = new System.Drawing.Point(3, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(494, 25);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMain_ItemClicked);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = WFPClientRes.新增;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(73, 22);
            this.toolStripButton1.Text = "新建指标";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(73, 22);
            this.toolStripButton3.Text = "修改指标";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Image = WFPClientRes.Filter;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(49, 22);
            this.toolStripButton4.Text = "查询";
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButton8.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton8.Image")));
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new System.Drawing.Size(49, 22);
            this.toolStripButton8.Text = "刷新";
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton9.Image")));
            this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Size = new System.Drawing.Size(49, 22);
            this.toolStripButton9.Text = "字段";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPrintview
            // 
            this.tsbPrintview.Image = WFPClientRes.打印预览;
            this.tsbPrintview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrintview.Name = "tsbPrintview";
            this.tsbPrintview.Size = new System.Drawing.Size(73, 22);
            this.tsbPrintview.Text = "打印预览";
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(49, 22);
            this.toolStripButton6.Text = "导出";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton7.Image")));
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(49, 22);
            this.toolStripButton7.Text = "退出";
            // 
            // frmBaseGuiDefine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(895, 701);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBaseGuiDefine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "基础指标信息维护";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.frmBaseGuiDefine_Shown);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.grpInputArea.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllGuiInfo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUseCurGuiWorkFaceInfo)).EndInit();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The user the window runs for: its UserName goes to the status bar and the definer box,
        /// and its UserLoginID is written to DefPerson on every save.
        /// </summary>
        private UserBaseInfo m_CurUserBaseInfo;
        /// <summary>
        /// 基础指标管理窗口构造函数
        /// </summary>
        /// <param name="UserLoginID"></param>
        /// <param name="ParentForm"></param>
        /// <returns></returns>
        public static bool MaintainerBaseGuiInfo(string UserLoginID, Form ParentForm)
        {
            try
            {
                // Creating the form already reads all lookup tables and every Gui from the
                // database; an exception there or below is logged and reported as false.
                frmBaseGuiDefine maintainerBaseGuiInfoWindow = new frmBaseGuiDefine();
                
                // If this user defined any Gui, the entry cached while loading the grid is reused;
                // otherwise the user is looked up and cached. Either way m_AllDefPersonInfo holds
                // each login ID at most once, so SortedList.Add does not throw on a repeat.
                if (!maintainerBaseGuiInfoWindow.m_AllDefPersonInfo.ContainsKey(UserLoginID))
                {
                    maintainerBaseGuiInfoWindow.m_CurUserBaseInfo = UserBaseInfo.GetUserBaseInfo(UserLoginID);
                    maintainerBaseGuiInfoWindow.m_AllDefPersonInfo.Add(UserLoginID, maintainerBaseGuiInfoWindow.m_CurUserBaseInfo); 
                }
                else
                    maintainerBaseGuiInfoWindow.m_CurUserBaseInfo = maintainerBaseGuiInfoWindow.m_AllDefPersonInfo[UserLoginID];


                maintainerBaseGuiInfoWindow.m_ParentForm = ParentForm;
                // Shows the window modeless with the given owner and returns at once, so true
                // means the window opened, not that anything was saved.
                maintainerBaseGuiInfoWindow.Show(ParentForm);
                return true;
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 基础指标管理窗口构造函数
        /// </summary>
        /// <param name="UserLoginID"></param>
        /// <returns></returns>
        public static bool MaintainerBaseGuiInfo(string UserLoginID)//构造函数
        {
            try
            {
                // Same steps as the overload above, except the window is shown without an owner
                // and m_ParentForm stays null.
                frmBaseGuiDefine maintainerBaseGuiInfoWindow = new frmBaseGuiDefine();
                if (!maintainerBaseGuiInfoWindow.m_AllDefPersonInfo.ContainsKey(UserLoginID))
                {
                    maintainerBaseGuiInfoWindow.m_CurUserBaseInfo = UserBaseInfo.GetUserBaseInfo(UserLoginID);
                    maintainerBaseGuiInfoWindow.m_AllDefPersonInfo.Add(UserLoginID, maintainerBaseGuiInfoWindow.m_CurUserBaseInfo);
                }
                else
                    maintainerBaseGuiInfoWindow.m_CurUserBaseInfo = maintainerBaseGuiInfoWindow.m_AllDefPersonInfo[UserLoginID];

                maintainerBaseGuiInfoWindow.Show();
                return true;
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// Fires after MaintainerBaseGuiInfo has assigned m_CurUserBaseInfo, because Show is called
        /// only after that assignment.
        /// </summary>
        private void frmBaseGuiDefine_Shown(object sender, EventArgs e)
        {
            sslblCurUserName.Text = "当前操作用户:     " + this.m_CurUserBaseInfo.UserName;
            sslblCurState.Text = "当前操作状态:        无";
        }
        /// <summary>
        /// 初始化用户界面控件
        /// </summary>
        /// <param name="FirstInit">是否第一次初始化</param>
        private bool InitUIControl(bool FirstInit)
        {
            try
            {
                // Only the first call reads the database; with FirstInit false the method just
                // refills the combo boxes from the collections already loaded and resets the
                // defaults.
                if (FirstInit)
                {
                    using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                    {
                        string ClassTypeLayerName = ZipClassName.GetLayerFullName(EnumLayerName.WFPClassType);

                        // One query returns every lookup row whose TableEnum contains the
                        // BaseWFPGui enum name. The eight lookup groups are then split apart
                        // locally by TypeName instead of one round trip per group.
                        string SqlQuery = "SELECT TypeName,ClassCode,ClassName FROM " + ClassTypeLayerName +
                            " WHERE TableEnum LIKE '%" +
                            EnumLayerName.BaseWFPGui.ToString() + "%'";

                        CurConn.Open();
                        SqlDataAdapter CurDataAdapter = new SqlDataAdapter(SqlQuery, CurConn);
                        DataTable CurDataTable = new DataTable();
                        CurDataAdapter.Fill(CurDataTable);

                        DataRow[] CurDataRowArray;
                        // DataTable.Select filters on TypeName and sorts by ClassCode, so each
                        // combo list follows ClassCode order. NameValueCollection.Add with a
                        // ClassCode already present does not replace the entry; it joins both
                        // names into one comma-separated value.
                        CurDataRowArray = CurDataTable.Select("TypeName='" + CEffectType + "'", "ClassCode");
                        for (int i = 0; i < CurDataRowArray.Length; i++)
                        {
                            m_EffectTypeColl.Add(CurDataRowArray[i]["ClassCode"].ToString(), CurDataRowArray[i]["ClassName"].ToString());
                        }

                        CurDataRowArray = CurDataTable.Select("TypeName='" + CPurposeType + "'", "ClassCode");
                        for (int i = 0; i < CurDataRowArray.Length; i++)
                        {
                            m_PurposeTypeColl.Add(CurDataRowArray[i]["ClassCode"].ToString(), CurDataRowArray[i]["ClassName"].ToString());
                        }

                        CurDataRowArray = CurDataTable.Select("TypeName='" + CPhysicsType + "'", "ClassCode");
                        for (int i = 0; i < CurDataRowArray.Length; i++)
                        {
                            m_PhysicsTypeColl.Add(CurDataRowArray[i]["ClassCode"].ToString(), CurDataRowArray[i]["ClassName"].ToString());
                        }

                        CurDataRowArray = CurDataTable.Select("TypeName='" + CPropertyType + "'", "ClassCode");
                        for (int i = 0; i < CurDataRowArray.Length; i++)
                        {
                            m_PropertyTypeColl.Add(CurDataRowArray[i]["ClassCode"].ToString(), CurDataRowArray[i]["ClassName"].ToString());
                        }

                        CurDataRowArray = CurDataTable.Select("TypeName='" + CDimensionType + "'", "ClassCode");
                        for (int i = 0; i < CurDataRowArray.Length; i++)
                        {
                            m_DimensionTypeColl.Add(CurDataRowArray[i]["ClassCode"].ToString(), CurDataRowArray[i]["ClassName"].ToString());
                        }

                        CurDataRowArray = CurDataTable.Select("TypeName='" + CProcessType + "'", "ClassCode");
                        for (int i = 0; i < CurDataRowArray.Length; i++)
                        {
                            m_ProcessTypeColl.Add(CurDataRowArray[i]["ClassCode"].ToString(), CurDataRowArray[i]["ClassName"].ToString());
                        }

                        CurDataRowArray = CurDataTable.Select("TypeName='" + CInputType + "'", "ClassCode");
                        for (int i = 0; i < CurDataRowArray.Length; i++)
                        {
                            m_InputTypeColl.Add(CurDataRowArray[i]["ClassCode"].ToString(), CurDataRowArray[i]["ClassName"].ToString());
                        }

                        CurDataRowArray = CurDataTable.Select("TypeName='" + CValueOuterRefType + "'", "ClassCode");
                        for (int i = 0; i < CurDataRowArray.Length; i++)
                        {
                            m_ValueOuterRefTypeColl.Add(CurDataRowArray[i]["ClassCode"].ToString(), CurDataRowArray[i]["ClassName"].ToString());
                        }

                        // The adapter is released before the same open connection is reused for a
                        // data reader.
                        CurDataTable.Clear();
                        CurDataAdapter.Dispose();

                        string customLayerName = ZipClassName.GetLayerFullName(EnumLayerName.DestineFunc);
                        // The reader below reads by position: 0 is FuncEnName, 1 is FuncChName and
                        // 2 is PurposeType.
                        SqlQuery = "SELECT FuncEnName,FuncChName,PurposeType FROM " + customLayerName + " ORDER BY FuncID";
                        SqlCommand CurCommand = new SqlCommand(SqlQuery, CurConn);

                        SqlDataReader CurDataReader = CurCommand.ExecuteReader();
                        EnumGuiPurposeType CurPurposeType;
                        while (CurDataReader.Read())
                        {
                            m_DestineFuncColl.Add(CurDataReader.GetString(0), CurDataReader.GetString(1));
                            // A null PurposeType falls back to Else, and the code is stored as
                            // text; for example, a PurposeType of 3 is stored as "3".
                            CurPurposeType = EnumGuiPurposeType.Else;
                            if (!CurDataReader.IsDBNull(2))
                                CurPurposeType = (EnumGuiPurposeType)(CurDataReader.GetInt32(2));
                            m_DestineFuncPurposeColl.Add(CurDataReader.GetString(0), ((int)CurPurposeType).ToString());
                        }
                        // The reader is closed before the connection, and the using block then
                        // disposes the connection as well.
                        CurDataReader.Close();

                        CurConn.Close();
                    }
                }

                // m_EffectTypeColl[i] returns the value at position i, so the combo lists names
                // only and the code must be recovered with GetEnumValueByDescript. Setting
                // SelectedIndex to 0 raises SelectedIndexChanged, which caches the enum in Tag; an
                // empty collection leaves the combo unselected and its Tag null.
                this.SuspendLayout();
                cboEffectType.Items.Clear();
                for (int i = 0; i < m_EffectTypeColl.Count; i++)
                    cboEffectType.Items.Add(m_EffectTypeColl[i]);
                if (cboEffectType.Items.Count > 0)
                    cboEffectType.SelectedIndex = 0;

                cboPurposeType.Items.Clear();
                for (int i = 0; i < m_PurposeTypeColl.Count; i++)
                    cboPurposeType.Items.Add(m_PurposeTypeColl[i]);
                if (cboPurposeType.Items.Count > 0)
                    cboPurposeType.SelectedIndex = 0;

                // Selecting the first dimension type runs cboDimensionType_SelectedIndexChanged,
                // which may pick an outer-reference type. cboOuterRefType is refilled and reset to
                // index 0 further down, which overrides that choice.
                cboDimensionType.Items.Clear();
                for (int i = 0; i < m_DimensionTypeColl.Count; i++)
                    cboDimensionType.Items.Add(m_DimensionTypeColl[i]);
                if (cboDimensionType.Items.Count > 0)
                    cboDimensionType.SelectedIndex = 0;

                cboProcessType.Items.Clear();
                for (int i = 0; i < m_ProcessTypeColl.Count; i++)
                    cboProcessType.Items.Add(m_ProcessTypeColl[i]);
                if (cboProcessType.Items.Count > 0)
                    cboProcessType.SelectedIndex = 0;

                cboInputType.Items.Clear();
                for (int i = 0; i < m_InputTypeColl.Count; i++)
                    cboInputType.Items.Add(m_InputTypeColl[i]);
                if (cboInputType.Items.Count > 0)
                    cboInputType.SelectedIndex = 0;

                cboOuterRefType.Items.Clear();
                for (int i = 0; i < m_ValueOuterRefTypeColl.Count; i++)
                    cboOuterRefType.Items.Add(m_ValueOuterRefTypeColl[i]);
                if (cboOuterRefType.Items.Count > 0)
                    cboOuterRefType.SelectedIndex = 0;

                // Must come after cboPurposeType. Selecting index 0 runs
                // cboDestineFunc_SelectedIndexChanged, which unboxes cboPurposeType.Tag and checks
                // the first function's purpose against it, showing a message if they are not
                // compatible.
                cboDestineFunc.Items.Clear();
                for (int i = 0; i < m_DestineFuncColl.Count; i++)
                    cboDestineFunc.Items.Add(m_DestineFuncColl[i]);
                if (cboDestineFunc.Items.Count > 0)
                    cboDestineFunc.SelectedIndex = 0;

                rdoUsePrewarningYes.Checked = true;

                //初始时相应处理控件不可用
                btnDefineCustomCalcFunc.Enabled = false;
                // These run after the cboProcessType selection above, so they override whatever
                // its handler just enabled; cboProcessType_SelectedIndexChanged enables the
                // matching control again on the next change.
                cboOuterRefType.Enabled = false;
                cboOuterRefFieldOrGui.Enabled = false;

                rdoInputVisibleYes.Checked = true;
                rdoOutputVisibleYes.Checked = true;
                rdoIsUsedYes.Checked = true;
                dtpDefTime.Value = System.DateTime.Now;


                txtDefPerson.Text = m_CurUserBaseInfo.UserName;

                this.ResumeLayout();
                return true;
            }
            catch (System.Exception ex)
            {
                // Layout is resumed on failure as well, so a lookup error does not leave the form
                // suspended; the error is only logged.
                this.ResumeLayout();
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 更换指标列表进入增加状态或编辑状态时更新用户界面控件
        /// </summary>
        /// <returns>操作是否成功</returns>
        private bool UpdateUIControl(bool IsEdit)
        {
            try
            {
                this.SuspendLayout();
                // Edit mode locks the fields that define the record's identity and type: ID,
                // English name, effect, purpose and dimension type stay as loaded.
                if (IsEdit)
                {
                    txtGuiID.Enabled = false;
                    txtGuiEnName.Enabled = false;
                    cboEffectType.Enabled = false;
                    cboPurposeType.Enabled = false;
                    cboDimensionType.Enabled = false;
                    // SelectedIndex -1 clears the selection. The handler returns early on empty
                    // text, so cboProcessType.Tag keeps its previous value until
                    // LoadAGuiInfoToEdit sets the text again.
                    cboProcessType.SelectedIndex = -1;
                    cboProcessType.Enabled = false;
                    rdoUsePrewarningYes.Checked = true;
                    rdoUsePrewarningYes.Enabled = true;
                    rdoUsePrewarningNo.Enabled = true;
                    rdoInputVisibleYes.Enabled = false;
                    rdoInputVisibleNo.Enabled = false;
                    // Unchecking the Yes radio does not check its No sibling, so both stay clear
                    // until LoadAGuiInfoToEdit checks the one matching IsUsing.
                    rdoIsUsedYes.Checked = false;
                }
                else
                {
                    // Add mode unlocks every editable field and resets the radios to Yes.
                    txtGuiID.Enabled = false;
                    txtGuiChName.Enabled = true;
                    txtGuiEnName.Enabled = true;
                    txtGuiUnit.Enabled = true;
                    cboEffectType.Enabled = true;
                    cboPurposeType.Enabled = true;
                    cboDimensionType.Enabled = true;
                    cboProcessType.Enabled = true;
                    rdoUsePrewarningYes.Checked = true;
                    rdoUsePrewarningYes.Enabled = true;
                    rdoUsePrewarningNo.Enabled = true;
                    rdoInputVisibleYes.Enabled = true;
                    rdoInputVisibleNo.Enabled = true;
                    rdoInputVisibleYes.Checked = true;
                    rdoIsUsedYes.Checked = true;
                }

                //初始时相应处理控件不可用
                cboDestineFunc.Enabled = false;
                // In both modes the process-specific inputs start disabled; a later process type
                // selection enables the one it needs.
                btnDefineCustomCalcFunc.Enabled = false;
                cboOuterRefType.Enabled = false;
                cboOuterRefFieldOrGui.Enabled = false;

                // Output visibility and the in-use flag stay editable for new and existing
                // records.
                rdoOutputVisibleYes.Enabled = true;
                rdoOutputVisibleNo.Enabled = true;
                rdoOutputVisibleYes.Checked = true;
                rdoIsUsedYes.Enabled = true;
                rdoIsUsedNo.Enabled = true;

                this.ResumeLayout();
                return true;
            }
            catch (System.Exception ex)
            {
                this.ResumeLayout();
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 将数据库的数据加载到DataGridView
        /// </summary>
        /// <returns>操作是否成功</returns>
        private bool LoadDataToDataGridView()
        {
            try
            {
                string sdeGuiInfoLayer = ZipClassName.GetLayerFullName(EnumLayerName.BaseWFPGui);
                string SqlQuery;

                using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // Only the ID, property type and definer are read here. Each Gui object is
                    // built from its ID alone, and FillDataTableByOneGuiInfo later reads the
                    // remaining columns from the object's properties.
                    SqlQuery = "SELECT GuiID,PropertyType,DefPerson  FROM " + sdeGuiInfoLayer +
                               " ORDER BY GuiID";

                    SqlCommand CurCommand = new SqlCommand(SqlQuery, CurConn);

                    CurConn.Open();
                    SqlDataReader CurDataReader = CurCommand.ExecuteReader();

                    int CurGuiID;
                    EnumGuiPropertyType CurGuiPropertyType;
                    WFPGuiBaseInfo TempWFPGuiBaseInfo;

                    while (CurDataReader.Read())
                    {
                        CurGuiID = CurDataReader.GetInt32(0);
                        // PropertyType is cast straight to EnumGuiPropertyType; Qualitative gives
                        // a QulGuiInfo and every other value gives a QunGuiInfo.
                        CurGuiPropertyType = (EnumGuiPropertyType)(CurDataReader.GetInt32(1));
                        if (CurGuiPropertyType == EnumGuiPropertyType.Qualitative)
                            TempWFPGuiBaseInfo = new QulGuiInfo(CurGuiID);
                        else
                            TempWFPGuiBaseInfo = new QunGuiInfo(CurGuiID);
                        // A repeated GuiID makes Add throw, which ends loading, logs the error and
                        // leaves the grid without a data source.
                        m_AllGuiInfoList.Add(CurGuiID, TempWFPGuiBaseInfo);

                        // GetString throws on a null DefPerson, with the same effect as a repeated
                        // GuiID.
                        string CurDefPersonName = CurDataReader.GetString(2);

                        // Each definer is looked up once and cached, so FillDataTableByOneGuiInfo
                        // can show a user name without another query per row.
                        if (!m_AllDefPersonInfo.ContainsKey(CurDefPersonName))
                        {
                            UserBaseInfo CurUserBaseInfo = UserBaseInfo.GetUserBaseInfo(CurDefPersonName);
                            m_AllDefPersonInfo.Add(CurDefPersonName, CurUserBaseInfo);
                        }
                    }
                }

                // The table is built and filled completely before binding, so the grid creates its
                // columns from the table's column names.
                DataTable NewDataSource = this.GetInitDataTable();
                this.FillDataTableByAllGuiInfo(NewDataSource, m_AllGuiInfoList);
                dgvAllGuiInfo.DataSource = NewDataSource;
                // The column named 指标编号 exists because the grid generated its columns from the
                // DataTable just bound.
                dgvAllGuiInfo.Sort(dgvAllGuiInfo.Columns["指标编号"], System.ComponentModel.ListSortDirection.Ascending);
                return true;
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 获得初始化好的用于DataGridView显示基础指标信息的DataTable
        /// </summary>
        /// <returns>完成初始化的用于DataGridView显示基础指标信息的DataTable</returns>
        private DataTable GetInitDataTable()
        {
            // The 23 columns must stay in this order, because FillDataTableByOneGuiInfo fills an
            // object array by position, from index 0 for 指标编号 to 22 for 备注. The column names also
            // serve as grid headers and as the names that BeginEditGui, the sorts and the primary
            // key refer to.
            DataTable CurDataTable = new DataTable();
            this.SuspendLayout();

            CurDataTable.Columns.Add("指标编号", typeof(int));
            CurDataTable.Columns.Add("中文名称", typeof(string));
            CurDataTable.Columns.Add("英文名称", typeof(string));
            CurDataTable.Columns.Add("指标单位", typeof(string));
            CurDataTable.Columns.Add("效用类型", typeof(string));
            CurDataTable.Columns.Add("用途类型", typeof(string));
            CurDataTable.Columns.Add("属性类型", typeof(string));
            CurDataTable.Columns.Add("空间类型", typeof(string));
            CurDataTable.Columns.Add("物理类型", typeof(string));
            CurDataTable.Columns.Add("是否直接用于预警", typeof(string));
            CurDataTable.Columns.Add("处理类型", typeof(string));
            CurDataTable.Columns.Add("输入类型", typeof(string));
            CurDataTable.Columns.Add("自定义函数表达式", typeof(string));
            CurDataTable.Columns.Add("外部引入类型", typeof(string));
            CurDataTable.Columns.Add("引入字段或指标名称", typeof(string));
            CurDataTable.Columns.Add("预定义函数名称", typeof(string));
            CurDataTable.Columns.Add("输入是否可见", typeof(string));
            CurDataTable.Columns.Add("输出是否可见", typeof(string));
            CurDataTable.Columns.Add("处理优先级", typeof(int));
            CurDataTable.Columns.Add("是否在用", typeof(string));
            CurDataTable.Columns.Add("定义者", typeof(string));
            CurDataTable.Columns.Add("定义时间", typeof(DateTime));
            CurDataTable.Columns.Add("备注", typeof(string));

            this.ResumeLayout();
            return CurDataTable;
        }

        /// <summary>
        /// 根据指标列表在DataTable中填写信息
        /// </summary>
        /// <param name="CurDataTable">要填写信息的DataTable</param>
        /// <param name="AllGuiInfoList">所有指标列表</param>
        /// <returns>操作是否成功</returns>
        private bool FillDataTableByAllGuiInfo(DataTable CurDataTable, SortedList<int, WFPGuiBaseInfo> AllGuiInfoList)
        {
            try
            {
                // Values come out in ascending GuiID order. A Gui whose row could not be built
                // returns null and is left out, rather than stopping the load.
                foreach (WFPGuiBaseInfo CurWFPGuiBaseInfo in AllGuiInfoList.Values)
                {
                    object[] CurNewRowArray = this.FillDataTableByOneGuiInfo(CurWFPGuiBaseInfo);
                    if (CurNewRowArray != null)
                        CurDataTable.Rows.Add(CurNewRowArray);
                }
                // The primary key on 指标编号 lets UpdateDataGridRow find a row with Rows.Find(GuiID).
                // It is set after the rows are added; the IDs cannot repeat because they are
                // SortedList keys.
                DataColumn[] dcArray = new DataColumn[] { CurDataTable.Columns["指标编号"] };
                CurDataTable.PrimaryKey = dcArray;
                CurDataTable.DefaultView.Sort = "指标编号 ASC";
                return true;
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }
        /// <summary>
        /// 根据具体的一个指标对象在DataRow中填写信息
        /// </summary>
        /// <param name="CurGuiInfo">基础指标对象</param>
        /// <returns>要添加进DataTable中的DataRow中的内容</returns>
        private object[] FillDataTableByOneGuiInfo(WFPGuiBaseInfo CurGuiInfo)
        {
            try
            {
                // The array length and each index match the columns from GetInitDataTable one to
                // one.
                object[] CurNewRowArray = new object[23];
                CurNewRowArray[0] = CurGuiInfo.GuiID;
                CurNewRowArray[1] = CurGuiInfo.GuiChName;
                CurNewRowArray[2] = CurGuiInfo.GuiEnName;
                CurNewRowArray[3] = CurGuiInfo.GuiUnit;
                // Enum values become lookup keys through their integer text; for example, a
                // GuiPurposeType with value 1 shows the name stored under ClassCode "1". A code
                // missing from the collection yields null for that cell.
                CurNewRowArray[4] = this.m_EffectTypeColl[((int)CurGuiInfo.GuiEffectType).ToString()];
                CurNewRowArray[5] = this.m_PurposeTypeColl[((int)CurGuiInfo.GuiPurposeType).ToString()];
                CurNewRowArray[6] = this.m_PropertyTypeColl[((int)CurGuiInfo.GuiPropertyType).ToString()];
                CurNewRowArray[7] = this.m_DimensionTypeColl[((int)CurGuiInfo.GuiDimensionType).ToString()];
                CurNewRowArray[8] = this.m_PhysicsTypeColl[((int)CurGuiInfo.GuiPhysicsType).ToString()];
                CurNewRowArray[9] = CurGuiInfo.IsDirectPrewarning ? "是" : "否";
                CurNewRowArray[10] = this.m_ProcessTypeColl[((int)CurGuiInfo.GuiProcessType).ToString()];
                // Columns that do not apply to the record's kind are filled with empty strings, so
                // every cell gets a value.
                if (CurGuiInfo is QulGuiInfo)
                {
                    QulGuiInfo CurTempQulGuiInfo = CurGuiInfo as QulGuiInfo;
                    CurNewRowArray[11] = this.m_InputTypeColl[((int)CurGuiInfo.GuiInputType).ToString()];
                    CurNewRowArray[12] = "";
                    CurNewRowArray[13] = "";
                    CurNewRowArray[14] = "";
                    // A Positive effect type hides the input type and shows the predefined
                    // function name instead, when one is set; other effect types show the input
                    // type and no function.
                    if (CurGuiInfo.GuiEffectType == EnumGuiEffectType.Positive)
                    {
                        CurNewRowArray[11] = "";
                        if (CurTempQulGuiInfo.DestineFuncName == "")
                            CurNewRowArray[15] = "";
                        else
                            CurNewRowArray[15] = m_DestineFuncColl[CurTempQulGuiInfo.DestineFuncName];
                    }
                    else
                    {
                        CurNewRowArray[15] = "";
                    }
                }
                else
                {
                    QunGuiInfo CurTempQunGuiInfo = CurGuiInfo as QunGuiInfo;
                    CurNewRowArray[11] = "";
                    CurNewRowArray[12] = CurTempQunGuiInfo.CalcExpression;
                    // Else is shown as an empty outer-reference type; any other value is shown by
                    // name.
                    if (CurTempQunGuiInfo.OuterRefType == EnumGuiValueOuterRefType.Else)
                        CurNewRowArray[13] = "";
                    else
                        CurNewRowArray[13] = this.m_ValueOuterRefTypeColl[((int)CurTempQunGuiInfo.OuterRefType).ToString()];
                    // Turns the stored source key into its alias. This indexer needs
                    // m_AllOuteerRefFieldOrGui to be loaded, which is why the constructor fills it
                    // before the grid.
                    CurNewRowArray[14] = m_AllOuteerRefFieldOrGui[CurTempQunGuiInfo.OuterRefFieldOrGui];
                    if (CurTempQunGuiInfo.DestineFuncName == "")
                        CurNewRowArray[15] = "";
                    else
                        CurNewRowArray[15] = m_DestineFuncColl[CurTempQunGuiInfo.DestineFuncName];
                }
                CurNewRowArray[16] = CurGuiInfo.IsInputVisible ? "是" : "否";
                CurNewRowArray[17] = CurGuiInfo.IsOutputVisible ? "是" : "否";
                CurNewRowArray[18] = CurGuiInfo.GuiProcessPRI.ToString();
                CurNewRowArray[19] = CurGuiInfo.IsUsing ? "是" : "否";
                // Indexing throws when DefPerson is not among the cached definers; the catch below
                // then returns null and the caller skips the row.
                UserBaseInfo CurUserBaseInfo = m_AllDefPersonInfo[CurGuiInfo.DefPerson];
                CurNewRowArray[20] = CurUserBaseInfo.UserName;
                CurNewRowArray[21] = CurGuiInfo.DefTime;
                CurNewRowArray[22] = CurGuiInfo.Remark;
                return CurNewRowArray;
            }
            catch (System.Exception ex)
            {
                // Null tells FillDataTableByAllGuiInfo to skip this Gui.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return null;
            }
        }

        /// <summary>
        /// 当指标属性发生改变时更新DataGridView对应的行
        /// </summary>
        /// <param name="CurGuiInfo">当前发生了属性变化的指标</param>
        private bool UpdateDataGridRow(WFPGuiBaseInfo CurGuiInfo)
        {
            try
            {
                // Works on the table behind the grid, so changing the row updates the grid through
                // data binding.
                DataTable CurDataTable = WFPClientCommonUtil.GetDataTableFromGrid(dgvAllGuiInfo);
                object[] CurRowInputValueArray = this.FillDataTableByOneGuiInfo(CurGuiInfo);
                // Find depends on the primary key set in FillDataTableByAllGuiInfo; when no row
                // has this GuiID, the method returns false without changing anything.
                DataRow CurDataRow = CurDataTable.Rows.Find(CurGuiInfo.GuiID);
                if (CurDataRow == null)
                    return false;
                else
                {
                    // Replacing ItemArray rewrites all 23 cells at once from the freshly built
                    // array.
                    CurDataRow.ItemArray = CurRowInputValueArray;
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 加载一个指标的信息到界面以进行编辑
        /// </summary>
        /// <param name="CurGuiInfo">待编辑的指标对象</param>
        private bool LoadAGuiInfoToEdit(WFPGuiBaseInfo CurGuiInfo)
        {
            try
            {
                // The process-specific combos are disabled first. Setting cboProcessType.Text
                // further down runs its handler, which re-enables only the control the loaded
                // process type needs.
                cboOuterRefType.Enabled = false;
                cboOuterRefFieldOrGui.Enabled = false;
                cboDestineFunc.Enabled = false;

                this.SuspendLayout();
                txtGuiID.Text = CurGuiInfo.GuiID.ToString();
                txtGuiChName.Text = CurGuiInfo.GuiChName;
                txtGuiEnName.Text = CurGuiInfo.GuiEnName;
                txtGuiUnit.Text = CurGuiInfo.GuiUnit;
                // Assigning Text on a drop-down list combo selects the matching item and raises
                // SelectedIndexChanged, so each combo's Tag is refreshed to this record's value as
                // a side effect.
                cboEffectType.Text = this.m_EffectTypeColl[((int)CurGuiInfo.GuiEffectType).ToString()];
                cboPurposeType.Text = this.m_PurposeTypeColl[((int)CurGuiInfo.GuiPurposeType).ToString()];

                cboDimensionType.Text = this.m_DimensionTypeColl[((int)CurGuiInfo.GuiDimensionType).ToString()];
                if (CurGuiInfo.IsDirectPrewarning)
                    rdoUsePrewarningYes.Checked = true;
                else
                    rdoUsePrewarningNo.Checked = true;
                cboProcessType.Text = this.m_ProcessTypeColl[((int)CurGuiInfo.GuiProcessType).ToString()];

                if (CurGuiInfo.IsInputVisible)
                    rdoInputVisibleYes.Checked = true;
                else
                    rdoInputVisibleNo.Checked = true;

                if (CurGuiInfo.IsOutputVisible)
                    rdoOutputVisibleYes.Checked = true;
                else
                    rdoOutputVisibleNo.Checked = true;

                if (CurGuiInfo.IsUsing)
                    rdoIsUsedYes.Checked = true;
                else
                    rdoIsUsedNo.Checked = true;

                // Looks the definer up by the DefPerson login ID through GetUserBaseInfo, rather
                // than through m_AllDefPersonInfo.
                txtDefPerson.Text = UserBaseInfo.GetUserBaseInfo(CurGuiInfo.DefPerson).UserName;
                dtpDefTime.Value = CurGuiInfo.DefTime;



                if (CurGuiInfo.GuiPropertyType == EnumGuiPropertyType.Quantitative)
                {
                    // Reset first, so a function or expression from the previously loaded record
                    // does not remain; then only the field that matches the process type is
                    // filled.
                    cboDestineFunc.SelectedIndex = 0;
                    txtCalcExpression.Text = "";
                    QunGuiInfo CurQunGuiInfo = (QunGuiInfo)CurGuiInfo;
                    if (CurQunGuiInfo.GuiProcessType == EnumGuiProcessType.CustomFunc)
                        txtCalcExpression.Text = CurQunGuiInfo.CalcExpression;
                    else if (CurQunGuiInfo.GuiProcessType == EnumGuiProcessType.DestineFunc)
                        cboDestineFunc.Text = this.m_DestineFuncColl[CurQunGuiInfo.DestineFuncName];
                    else if (CurQunGuiInfo.GuiProcessType == EnumGuiProcessType.OuterRef)
                    {
                        // Only the reference type is shown here. The source list and its selection
                        // come from GetAllowOuterRefFieldOrGui, which the process type handler
                        // calls for OuterRef.
                        cboOuterRefType.Text = this.m_ValueOuterRefTypeColl[((int)CurQunGuiInfo.OuterRefType).ToString()];
                    }
                }
                else
                {
                    QulGuiInfo CurQulGuiInfo = (QulGuiInfo)CurGuiInfo;
                    // A function name is shown only for a Positive record processed by
                    // DestineFunc; the input type is shown for every qualitative record.
                    if (CurQulGuiInfo.GuiEffectType == EnumGuiEffectType.Positive && CurQulGuiInfo.GuiProcessType == EnumGuiProcessType.DestineFunc)
                    {
                        cboDestineFunc.Text = this.m_DestineFuncColl[CurQulGuiInfo.DestineFuncName];
                    }
                    cboInputType.Text = this.m_InputTypeColl[((int)CurQulGuiInfo.GuiInputType).ToString()];
                }

                this.ResumeLayout();
                return true;
            }
            catch (System.Exception ex)
            {
                // Logs the error and resumes layout; BeginEditGui turns the false result into an
                // exception that it also logs.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                this.ResumeLayout();
                return false;
            }
        }

        /// <summary>
        /// 按照基础指标编号查询该指标所在的相关图层要素类所涉及到的工作面列表
        /// </summary>
        /// <param name="GuiID">基础指标编号</param>
        /// <returns>工作面信息列表DataTable</returns>
        private DataTable SearchWorkFaceInfoByGui(int GuiID)
        {
            try
            {
                string WorkFaceInfoLayerName = ZipClassName.GetLayerFullName(EnumLayerName.WorkFaceInfo);
                string MineLayerName = ZipClassName.GetLayerFullName(EnumLayerName.CurMine);
                string QulGuiValueLayerName = ZipClassName.GetLayerFullName(EnumLayerName.QulGuiValue);
                string QunGuiValueLayerName = ZipClassName.GetLayerFullName(EnumLayerName.QunGuiValue);

                using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // Returns each work face that has a value row for this GuiID in either value
                    // table. The CASE expressions turn FaceType 0, 1 and 2 into labels, with any
                    // other FaceType giving NULL, and map State 0 to one label and every other
                    // State to the other. The mine name comes from a correlated subquery on
                    // MineCode, and the Chinese aliases become the work-face grid's column
                    // headers.
                    string SqlQuery = "SELECT FaceID AS 工作面编码,FaceName AS 工作面名称," +
                        "(SELECT MineName FROM " + MineLayerName +
                        " AS B WHERE B.MineCode=A.MineCode) AS 所属煤矿,(CASE FaceType WHEN 0 THEN '石门工作面' WHEN 1 THEN '煤巷掘进工作面' WHEN 2 THEN '采煤工作面' END) AS 工作面类型," +
                        "BeginWorkDate AS 开始工作日期,CASE State WHEN 0 THEN '正在掘进或采煤' ELSE '已报废或已完成' END AS 状态," +
                        "RcdTime AS 记录时间,Remark AS 备注 FROM " + WorkFaceInfoLayerName + " AS A" +
                        " WHERE FaceID IN (" +
                        "       SELECT FaceID FROM " + QunGuiValueLayerName + " WHERE GuiID=" + GuiID.ToString() + ") OR " +
                        "FaceID IN (" +
                        "     SELECT FaceID FROM " + QulGuiValueLayerName + " WHERE GuiID=" + GuiID.ToString() + ")";
                    CurConn.Open();
                    SqlDataAdapter CurDataAdapter = new SqlDataAdapter(SqlQuery, CurConn);
                    DataTable ResultDataTable = new DataTable();
                    CurDataAdapter.Fill(ResultDataTable);
                    CurConn.Close();
                    return ResultDataTable;
                }
            }
            catch (System.Exception ex)
            {
                // Null makes BeginEditGui clear the work-face grid.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return null;
            }
        }

        /// <summary>
        /// 根据EnumValueInfo键值集合中的内容及对应的内容值得到枚举类型在数据库中的代码
        /// </summary>
        /// <param name="EnumValueInfo">键值集合</param>
        /// <param name="ValueDescript">内容说明值</param>
        /// <returns>枚举类型在数据库中的代码</returns>
        private int GetEnumValueByDescript(NameValueCollection EnumValueInfo, string ValueDescript)
        {
            string CurCode = "";
            try
            {
                // Linear reverse lookup: the first key whose value equals ValueDescript exactly is
                // converted to int. With a collection {"0": A, "1": B}, asking for B returns 1 and
                // asking for C returns -1. The match is exact, so whitespace must agree with the
                // stored names, and a key that is not a number raises FormatException, which also
                // ends in -1.
                IEnumerator EnumValuesInfoKeys = EnumValueInfo.Keys.GetEnumerator();
                CurCode = "";
                while (EnumValuesInfoKeys.MoveNext())
                {
                    if (EnumValueInfo[EnumValuesInfoKeys.Current.ToString()].ToString() == ValueDescript)
                    {
                        CurCode = EnumValuesInfoKeys.Current.ToString();
                        break;
                    }
                }
                if (CurCode != "")
                    return System.Convert.ToInt32(CurCode);
                else
                    return -1;
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return -1;
            }
        }

        /// <summary>
        /// 根据键值对的值中查得键
        /// </summary>
        /// <param name="KeyValueInfo">键值集合</param>
        /// <param name="ValueDescript">值字符窜</param>
        /// <returns></returns>
        private string GetKeyByDescript(NameValueCollection KeyValueInfo, string ValueDescript)
        {
            string CurCode = "";
            try
            {
                // Same reverse lookup as GetEnumValueByDescript, but it returns the key text
                // itself; this is used for function and source names whose keys are not numbers.
                // Callers read an empty result as not found.
                IEnumerator EnumValuesInfoKeys = KeyValueInfo.Keys.GetEnumerator();
                CurCode = "";
                while (EnumValuesInfoKeys.MoveNext())
                {
                    if (KeyValueInfo[EnumValuesInfoKeys.Current.ToString()].ToString() == ValueDescript)
                    {
                        CurCode = EnumValuesInfoKeys.Current.ToString();
                        break;
                    }
                }
                if (CurCode != "")
                    return CurCode;
                else
                    return "";
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return "";
            }
        }

        /// <summary>
        /// 根据当前指标的定量定性属性和外部引入方式及用途类型读取可引入的字段和指标名称
        /// </summary>
        /// <returns>获取是否成功</returns>
        private bool GetAllowOuterRefFieldOrGui()
        {
            try
            {
                // Reads the types from the combos' displayed text rather than their Tags, so it
                // reflects what is on screen even before a handler has cached a value.
                string GuiEnName = txtGuiEnName.Text.Trim();
                int TempInt = this.GetEnumValueByDescript(m_EffectTypeColl, cboEffectType.Text.Trim());
                if (TempInt == -1)
                    throw new System.Exception("指标效用类型处理错误");
                EnumGuiEffectType CurEnumGuiEffectType = (EnumGuiEffectType)TempInt;
                // The property type is derived from the effect type, not read from a control.
                EnumGuiPropertyType CurEnumGuiPropertyType = WFPGuiBaseInfo.GetPropertyTypeByEffectType(CurEnumGuiEffectType);

                TempInt = this.GetEnumValueByDescript(m_PurposeTypeColl, cboPurposeType.Text);
                if (TempInt == -1)
                    throw new System.Exception("指标用途类型处理错误");
                EnumGuiPurposeType CurEnumGuiPurposeType = (EnumGuiPurposeType)TempInt;

                TempInt = this.GetEnumValueByDescript(m_ValueOuterRefTypeColl, cboOuterRefType.Text);
                if (TempInt == -1)
                    throw new System.Exception("指标外部引入类型处理错误");
                EnumGuiValueOuterRefType CurEnumGuiValueOuterRefType = (EnumGuiValueOuterRefType)TempInt;


                // QunGuiInfo.GetFieldOrGuiByOuterRefType chooses the allowed sources from the
                // property, purpose and reference types and the current English name; the result
                // replaces both this field and the combo items.
                m_AllowOuterRefFieldOrGui = QunGuiInfo.GetFieldOrGuiByOuterRefType(CurEnumGuiPropertyType, CurEnumGuiPurposeType, CurEnumGuiValueOuterRefType, GuiEnName);
                cboOuterRefFieldOrGui.Items.Clear();
                for (int i = 0; i < m_AllowOuterRefFieldOrGui.Count; i++)
                    cboOuterRefFieldOrGui.Items.Add(m_AllowOuterRefFieldOrGui[i]);
                // Selecting index 0 runs cboOuterRefFieldOrGui_SelectedIndexChanged, which caches
                // the first source key in Tag; an empty result leaves the previous Tag in place.
                if (cboOuterRefFieldOrGui.Items.Count > 0)
                    cboOuterRefFieldOrGui.SelectedIndex = 0;
                return true;
            }
            catch (System.Exception ex)
            {
                // Errors are only logged here, whereas cboOuterRefType_Click shows the same errors
                // in a message box.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 清空当前用户界面控件的内容
        /// </summary>
        public void ClearUIContent()
        {
            // Resets the form to add-mode defaults. There is no try block, so SelectedIndex = 0 on
            // an empty combo throws ArgumentOutOfRangeException, which reaches the catch in
            // toolStripMain_ItemClicked. The in-use radios are not reset here;
            // UpdateUIControl(false), called right after, checks Yes.
            this.SuspendLayout();
            txtGuiID.Text = "";
            txtGuiEnName.Text = "";
            txtGuiChName.Text = "";
            txtGuiUnit.Text = "";
            cboEffectType.SelectedIndex = 0;
            cboPurposeType.SelectedIndex = 0;
            cboDimensionType.SelectedIndex = 0;
            cboProcessType.SelectedIndex = 0;
            rdoUsePrewarningYes.Checked = true;
            cboOuterRefType.SelectedIndex = 0;
            // Only this combo is checked for items, because its list is built per record and can
            // be empty.
            if (cboOuterRefFieldOrGui.Items.Count > 0)
                cboOuterRefFieldOrGui.SelectedIndex = 0;
            cboDestineFunc.SelectedIndex = 0;
            rdoInputVisibleYes.Checked = true;
            rdoOutputVisibleYes.Checked = true;
            // The definer and time show the current user and the current time, matching what
            // LoadGuiInfoFromUIControl will store.
            txtDefPerson.Text = this.m_CurUserBaseInfo.UserName;
            dtpDefTime.Value = System.DateTime.Now;
            txtCalcExpression.Text = "";
            this.ResumeLayout();
        }

        /// <summary>
        /// 开始编辑被选中的DataGridView行的指标信息
        /// </summary>
        private void BeginEditGui()
        {
            try
            {
                // With no selection it returns quietly, leaving the fields as UpdateUIControl set
                // them.
                if (dgvAllGuiInfo.SelectedRows.Count == 0 || dgvAllGuiInfo.SelectedRows[0].IsNewRow)
                    return;

                DataGridViewRow CurDataGridViewRow = dgvAllGuiInfo.SelectedRows[0];

                // The ID is read from the 指标编号 cell and looked up in m_AllGuiInfoList, so the
                // edited object is the same instance the list holds.
                int CurGuiID = System.Convert.ToInt32(CurDataGridViewRow.Cells["指标编号"].Value);
                m_CurGuiInfo = m_AllGuiInfoList[CurGuiID];

                // The row also keeps a reference to the object in its Tag.
                CurDataGridViewRow.Tag = m_CurGuiInfo;
                if (!LoadAGuiInfoToEdit(m_CurGuiInfo))
                    throw new System.Exception("加载选定的指标到界面时发生错误");

                DataTable dt = this.SearchWorkFaceInfoByGui(CurGuiID);
                if (dt != null)
                    dgvUseCurGuiWorkFaceInfo.DataSource = dt;
                else
                    dgvUseCurGuiWorkFaceInfo.DataSource = null;
                // Runs after UpdateUIControl(true) disabled the process type, so only
                // non-Qualitative records get it back.
                if (m_CurGuiInfo.GuiPropertyType == EnumGuiPropertyType.Qualitative)
                    cboProcessType.Enabled = false;
                else
                    cboProcessType.Enabled = true;
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }


        /// <summary>
        /// 从用户界面加载指标属性
        /// </summary>
        /// <param name="CurGuiInfo">要填写属性的指标对象</param>
        /// <param name="IsNewGui">当前指标是否为新建指标</param>
        /// <returns></returns>
        private bool LoadGuiInfoFromUIControl(WFPGuiBaseInfo CurGuiInfo, bool IsNewGui)
        {
            try
            {
                // A new record gets every field from the controls. Enum fields come from the Tag
                // that each combo's handler cached, not from the text, so a combo whose handler
                // never stored a value leaves Tag null and the cast throws.
                if (IsNewGui)   //加载新创建的指标属性
                {
                    if (CurGuiInfo is QulGuiInfo)
                    {
                        QulGuiInfo CurQulGuiInfo = (QulGuiInfo)CurGuiInfo;
                        CurQulGuiInfo.GuiEnName = txtGuiEnName.Text.Trim();
                        CurQulGuiInfo.GuiChName = txtGuiChName.Text.Trim();
                        CurQulGuiInfo.GuiUnit = txtGuiUnit.Text.Trim();
                        CurQulGuiInfo.GuiEffectType = (EnumGuiEffectType)(cboEffectType.Tag);
                        CurQulGuiInfo.GuiPurposeType = (EnumGuiPurposeType)(cboPurposeType.Tag);
                        CurQulGuiInfo.GuiDimensionType = (EnumGuiDimensionType)(cboDimensionType.Tag);
                        CurQulGuiInfo.GuiProcessType = (EnumGuiProcessType)(cboProcessType.Tag);
                        CurQulGuiInfo.IsDirectPrewarning = rdoUsePrewarningYes.Checked;
                        CurQulGuiInfo.IsInputVisible = rdoInputVisibleYes.Checked;
                        CurQulGuiInfo.IsOutputVisible = rdoOutputVisibleYes.Checked;
                        CurQulGuiInfo.IsUsing = rdoIsUsedYes.Checked;
                        // The definer and time are the current user and the current time, not the
                        // picker value.
                        CurQulGuiInfo.DefPerson = this.m_CurUserBaseInfo.UserLoginID;
                        CurQulGuiInfo.DefTime = System.DateTime.Now;
                        CurQulGuiInfo.Remark = "";
                    }
                    else
                    {
                        QunGuiInfo CurQunGuiInfo = (QunGuiInfo)CurGuiInfo;
                        CurQunGuiInfo.GuiEnName = txtGuiEnName.Text.Trim();
                        CurQunGuiInfo.GuiChName = txtGuiChName.Text.Trim();
                        CurQunGuiInfo.GuiUnit = txtGuiUnit.Text.Trim();
                        CurQunGuiInfo.GuiEffectType = (EnumGuiEffectType)(cboEffectType.Tag);
                        CurQunGuiInfo.GuiPurposeType = (EnumGuiPurposeType)(cboPurposeType.Tag);
                        CurQunGuiInfo.GuiDimensionType = (EnumGuiDimensionType)(cboDimensionType.Tag);
                        CurQunGuiInfo.GuiProcessType = (EnumGuiProcessType)(cboProcessType.Tag);
                        CurQunGuiInfo.IsDirectPrewarning = rdoUsePrewarningYes.Checked;
                        CurQunGuiInfo.IsInputVisible = rdoInputVisibleYes.Checked;
                        CurQunGuiInfo.IsOutputVisible = rdoOutputVisibleYes.Checked;
                        CurQunGuiInfo.IsUsing = rdoIsUsedYes.Checked;
                        CurQunGuiInfo.DefPerson = this.m_CurUserBaseInfo.UserLoginID;
                        CurQunGuiInfo.DefTime = System.DateTime.Now;
                        CurQunGuiInfo.Remark = "";
                    }

                    if (CurGuiInfo.GuiPropertyType == EnumGuiPropertyType.Qualitative)  //定性指标
                    {

                        QulGuiInfo CurQulGuiInfo = (QulGuiInfo)CurGuiInfo;
                        // Qualitative records with a Positive or Negative effect take UserInput as
                        // input type, the cached function key and hidden input; other effect types
                        // take the input type chosen in cboInputType and visible input.
                        if (CurQulGuiInfo.GuiEffectType == EnumGuiEffectType.Positive || CurQulGuiInfo.GuiEffectType == EnumGuiEffectType.Negative)  //空间
                        {
                            CurQulGuiInfo.GuiInputType = EnumGuiInputType.UserInput;
                            CurQulGuiInfo.DestineFuncName = (string)cboDestineFunc.Tag;
                            CurQulGuiInfo.IsInputVisible = false;
                        }
                        else
                        {
                            CurQulGuiInfo.GuiInputType = (EnumGuiInputType)(cboInputType.Tag);
                            CurQulGuiInfo.IsInputVisible = true;
                        }
                    }
                    else
                    {
                        QunGuiInfo CurQunGuiInfo = (QunGuiInfo)CurGuiInfo;
                        CurQunGuiInfo.GuiInputType = EnumGuiInputType.UserInput;
                        // Each process type maps to one SetGuiProcessProperty overload: false for
                        // UserInput, true for PreCalcValue, the trimmed expression plus false for
                        // CustomFunc, the reference type plus cached source key for OuterRef, and
                        // the cached function key for DestineFunc. Tag.ToString() throws if no
                        // source or function was ever selected.
                        if (CurQunGuiInfo.GuiProcessType == EnumGuiProcessType.UserInput)
                            CurQunGuiInfo.SetGuiProcessProperty(false);
                        else if (CurQunGuiInfo.GuiProcessType == EnumGuiProcessType.PreCalcValue)
                            CurQunGuiInfo.SetGuiProcessProperty(true);
                        else if (CurQunGuiInfo.GuiProcessType == EnumGuiProcessType.CustomFunc)
                            CurQunGuiInfo.SetGuiProcessProperty(txtCalcExpression.Text.Trim(), false);
                        else if (CurQunGuiInfo.GuiProcessType == EnumGuiProcessType.OuterRef)
                            CurQunGuiInfo.SetGuiProcessProperty((EnumGuiValueOuterRefType)(cboOuterRefType.Tag), cboOuterRefFieldOrGui.Tag.ToString());
                        else if (CurQunGuiInfo.GuiProcessType == EnumGuiProcessType.DestineFunc)
                            CurQunGuiInfo.SetGuiProcessProperty(cboDestineFunc.Tag.ToString());
                    }
                }
                else  //编辑已有指标
                {
                    // Editing leaves the English name, effect, purpose and dimension untouched,
                    // matching the controls that UpdateUIControl(true) locks.
                    if (CurGuiInfo is QulGuiInfo)
                    {
                        QulGuiInfo CurQulGuiInfo = (QulGuiInfo)CurGuiInfo;
                        CurQulGuiInfo.GuiChName = txtGuiChName.Text.Trim();
                        CurQulGuiInfo.GuiUnit = txtGuiUnit.Text.Trim();
                        CurQulGuiInfo.IsDirectPrewarning = rdoUsePrewarningYes.Checked;
                        CurQulGuiInfo.IsOutputVisible = rdoOutputVisibleYes.Checked;
                        // IsUsing is assigned only when the radio differs from the stored value.
                        if (CurQulGuiInfo.IsUsing != rdoIsUsedYes.Checked)
                            CurQulGuiInfo.IsUsing = rdoIsUsedYes.Checked;
                        // Each save in edit mode records the current user and time as the definer
                        // and definition time.
                        CurQulGuiInfo.DefPerson = this.m_CurUserBaseInfo.UserLoginID;
                        CurQulGuiInfo.DefTime = System.DateTime.Now;
                        CurQulGuiInfo.Remark = "";
                    }
                    else
                    {
                        QunGuiInfo CurQunGuiInfo = (QunGuiInfo)CurGuiInfo;
                        CurQunGuiInfo.GuiChName = txtGuiChName.Text.Trim();
                        CurQunGuiInfo.GuiUnit = txtGuiUnit.Text.Trim();
                        CurQunGuiInfo.IsDirectPrewarning = rdoUsePrewarningYes.Checked;
                        CurQunGuiInfo.IsInputVisible = rdoInputVisibleYes.Checked;
                        CurQunGuiInfo.IsOutputVisible = rdoOutputVisibleYes.Checked;
                        if (CurQunGuiInfo.IsUsing != rdoIsUsedYes.Checked)
                            CurQunGuiInfo.IsUsing = rdoIsUsedYes.Checked;
                        CurQunGuiInfo.DefPerson = this.m_CurUserBaseInfo.UserLoginID;
                        CurQunGuiInfo.DefTime = System.DateTime.Now;
                        CurQunGuiInfo.Remark = "";
                    }

                    // The process type comes from the Tag that the cboProcessType handler cached,
                    // either when LoadAGuiInfoToEdit set its text or when the user changed it.
                    EnumGuiProcessType CurProcessType = (EnumGuiProcessType)(cboProcessType.Tag);

                    // Reads m_CurGuiInfo rather than the parameter; btnSave_Click, the only caller
                    // in edit mode, passes m_CurGuiInfo, so both name the same object.
                    if (m_CurGuiInfo is QulGuiInfo)
                    {
                        QulGuiInfo CurQulGuiInfo = m_CurGuiInfo as QulGuiInfo;
                        CurQulGuiInfo.GuiProcessType = CurProcessType;

                        // In edit mode a qualitative record gets the function key and hidden input
                        // only when it is Positive and processed by DestineFunc; otherwise it
                        // takes the chosen input type and visible input.
                        if (CurQulGuiInfo.GuiEffectType == EnumGuiEffectType.Positive && CurProcessType == EnumGuiProcessType.DestineFunc)  //空间
                        {
                            CurQulGuiInfo.GuiInputType = EnumGuiInputType.UserInput;
                            CurQulGuiInfo.DestineFuncName = (string)cboDestineFunc.Tag;
                            CurQulGuiInfo.IsInputVisible = false;
                        }
                        else
                        {
                            CurQulGuiInfo.GuiInputType = (EnumGuiInputType)(cboInputType.Tag);
                            CurQulGuiInfo.IsInputVisible = true;
                        }
                    }
                    else
                    {
                        QunGuiInfo CurQunGuiInfo = CurGuiInfo as QunGuiInfo;
                        CurQunGuiInfo.IsInputVisible = rdoInputVisibleYes.Checked;
                        if (CurProcessType == EnumGuiProcessType.UserInput)
                            CurQunGuiInfo.SetGuiProcessProperty(false);
                        else if (CurProcessType == EnumGuiProcessType.PreCalcValue)
                            CurQunGuiInfo.SetGuiProcessProperty(true);
                        else if (CurProcessType == EnumGuiProcessType.CustomFunc)
                            CurQunGuiInfo.SetGuiProcessProperty(txtCalcExpression.Text.Trim(), false);
                        else if (CurProcessType == EnumGuiProcessType.DestineFunc)
                            CurQunGuiInfo.SetGuiProcessProperty(cboDestineFunc.Tag.ToString());
                        else if (CurProcessType == EnumGuiProcessType.OuterRef)
                            CurQunGuiInfo.SetGuiProcessProperty((EnumGuiValueOuterRefType)(cboOuterRefType.Tag), cboOuterRefFieldOrGui.Tag.ToString());
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // Failures are passed on to the caller; btnSave_Click and
                // btnDefineCustomCalcFunc_Click show them in a message box.
                throw ex;
            }
        }

        /// <summary>
        /// 获得所有可引入的字段名称和指标名称集合键值集合,键表示指标英文名称或字段名称,值表示中文别名
        /// </summary>
        /// <returns>可用于引入的字段名称和指标名称集合键值集合</returns>
        private NameValueCollection GetAllOuterRefFieldOrGuiAliasName()
        {
            try
            {
                // Collects every name that can serve as an outer-reference source, keyed by field
                // name or English name with the alias as value; FillDataTableByOneGuiInfo uses it
                // to show a source's alias.
                NameValueCollection FieldOrGuiNameColl = new NameValueCollection();
                string FieldInfoLayerName = ZipClassName.GetLayerFullName(EnumLayerName.FieldName);
                string GuiLayerName = ZipClassName.GetLayerFullName(EnumLayerName.BaseWFPGui);

                using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // Builds an IN list from four EnumFieldType values; if they were 0, 1, 2 and
                    // 3, the text would be (0,1,2,3).
                    string strTemp = "("+((int)EnumFieldType.NoModifyValue).ToString()
                                           + ","+((int)EnumFieldType.WorkFaceBaseInfo).ToString()
                                           + ","+((int)EnumFieldType.CirCleWorkFaceAround).ToString()
                                           + ","+((int)EnumFieldType.Else).ToString() + ")";

                    // Selects field names of the WorkFace layer with one of those field types,
                    // de-duplicated on the name and alias pair. A field name listed with two
                    // aliases would be merged by NameValueCollection.Add into one comma-separated
                    // value.
                    string SqlQuery = "SELECT DISTINCT FieldName,AliasName FROM " + FieldInfoLayerName +
                        " WHERE LayerCustomName='" + ZipClassName.GetCustomLayerNameFromEnum(EnumLayerName.WorkFace) +
                        "' AND FieldType IN " + strTemp + " ORDER BY FieldName ";

                    SqlCommand CurCommand = new SqlCommand(SqlQuery, CurConn);

                    CurConn.Open();

                    SqlDataReader CurDataReader = CurCommand.ExecuteReader();
                    while (CurDataReader.Read())
                        FieldOrGuiNameColl.Add(CurDataReader.GetString(0), CurDataReader.GetString(1));
                    CurDataReader.Close();

                    // Adds the English names of in-use quantitative Gui records whose dimension is
                    // PlaneDist or SolidDist. btnSave_Click adds newly saved records of that kind
                    // to this collection, so it stays current without a reload.
                    SqlQuery = "SELECT DISTINCT EnName,ChName FROM " + GuiLayerName + " WHERE PropertyType=" + ((int)EnumGuiPropertyType.Quantitative).ToString()
                        + " AND (DimensionType=" + ((int)EnumGuiDimensionType.PlaneDist).ToString()
                        + "     OR DimensionType=" + ((int)EnumGuiDimensionType.SolidDist).ToString() + ") AND IsUsed=1";
                    // The first reader is closed before the command runs again, because a
                    // SqlConnection allows only one open reader unless multiple active result sets
                    // are enabled.
                    CurCommand.CommandText = SqlQuery;
                    CurDataReader = CurCommand.ExecuteReader();
                    while (CurDataReader.Read())
                        FieldOrGuiNameColl.Add(CurDataReader.GetString(0), CurDataReader.GetString(1));
                    

                    return FieldOrGuiNameColl;
                }
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                // Null leaves m_AllOuteerRefFieldOrGui unset, so each QunGuiInfo row then fails
                // and is dropped from the grid.
                return null;
            }
        }


        #region 用户界面响应过程

        /// <summary>
        /// 指标处理类型控件项发生了改变时的事件
        /// </summary>
        private void cboProcessType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Empty text occurs when UpdateUIControl sets SelectedIndex to -1; returning keeps
                // the cached Tag.
                if (string.IsNullOrEmpty(cboProcessType.Text))
                    return;
                int TempInt = this.GetEnumValueByDescript(m_ProcessTypeColl, cboProcessType.Text.Trim());
                if (TempInt == -1)
                    throw new System.Exception("无效的指标处理类型");
                EnumGuiProcessType CurEnumGuiProcessType = (EnumGuiProcessType)TempInt;

                // UserInput forces input visible and locks that choice. Every other process type
                // below forces input hidden, locks it too, and enables only its own input control.
                if (CurEnumGuiProcessType == EnumGuiProcessType.UserInput)
                {
                    btnDefineCustomCalcFunc.Enabled = false;
                    cboOuterRefType.Enabled = false;
                    cboOuterRefFieldOrGui.Enabled = false;
                    cboDestineFunc.Enabled = false;
                    rdoInputVisibleYes.Checked = true;
                    rdoInputVisibleNo.Checked = false;
                    rdoInputVisibleYes.Enabled = false;
                    rdoInputVisibleNo.Enabled = false;
                }
                else if (CurEnumGuiProcessType == EnumGuiProcessType.PreCalcValue)
                {
                    btnDefineCustomCalcFunc.Enabled = false;
                    cboOuterRefType.Enabled = false;
                    cboOuterRefFieldOrGui.Enabled = false;
                    cboDestineFunc.Enabled = false;
                    rdoInputVisibleYes.Checked = false;
                    rdoInputVisibleNo.Checked = true;
                    rdoInputVisibleYes.Enabled = false;
                    rdoInputVisibleNo.Enabled = false;
                }
                else if (CurEnumGuiProcessType == EnumGuiProcessType.CustomFunc)
                {
                    btnDefineCustomCalcFunc.Enabled = true;
                    cboOuterRefType.Enabled = false;
                    cboOuterRefFieldOrGui.Enabled = false;
                    cboDestineFunc.Enabled = false;
                    // Focus moves to the control the user has to fill next.
                    btnDefineCustomCalcFunc.Focus();
                    rdoInputVisibleYes.Checked = false;
                    rdoInputVisibleNo.Checked = true;
                    rdoInputVisibleYes.Enabled = false;
                    rdoInputVisibleNo.Enabled = false;
                }
                else if (CurEnumGuiProcessType == EnumGuiProcessType.OuterRef)
                {
                    // The source list is rebuilt from the current effect, purpose, outer-reference
                    // type and English name before its combo is enabled; cboOuterRefType itself
                    // stays disabled and follows the dimension type.
                    this.GetAllowOuterRefFieldOrGui();
                    btnDefineCustomCalcFunc.Enabled = false;
                    cboOuterRefType.Enabled = false;
                    cboOuterRefFieldOrGui.Enabled = true;
                    cboDestineFunc.Enabled = false;
                    cboOuterRefFieldOrGui.Focus();
                    rdoInputVisibleYes.Checked = false;
                    rdoInputVisibleNo.Checked = true;
                    rdoInputVisibleYes.Enabled = false;
                    rdoInputVisibleNo.Enabled = false;
                }
                else if (CurEnumGuiProcessType == EnumGuiProcessType.DestineFunc)
                {
                    cboDestineFunc.Enabled = true;
                    btnDefineCustomCalcFunc.Enabled = false;
                    cboOuterRefType.Enabled = false;
                    cboOuterRefFieldOrGui.Enabled = false;
                    cboDestineFunc.Focus();


                    // Only this branch disables cboInputType; the other branches leave it as it
                    // was.
                    cboInputType.Enabled = false;
                    rdoInputVisibleYes.Checked = false;
                    rdoInputVisibleNo.Checked = true;
                    rdoInputVisibleYes.Enabled = false;
                    rdoInputVisibleNo.Enabled = false;
                }
                // Cached after the branches, so a value matching none of them is still stored and
                // later used by LoadGuiInfoFromUIControl.
                cboProcessType.Tag = CurEnumGuiProcessType;   //缓存指标处理类型值
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 对指标处理类型的有效性进行判断,比如定性指标的处理类型只能包括用户输入,预处理,或者预定义代码,而且,定性指标的处理类型和定性指标的类型(空间,特征)有对应关系
        /// </summary>
        private void cboProcessType_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Rules: a qualitative Positive record allows only DestineFunc or UserInput, any other
            // qualitative record allows only UserInput, a quantitative Negative record allows only
            // DestineFunc or CustomFunc, and other quantitative records allow anything. For
            // example, a quantitative Negative record set to UserInput is cancelled, which keeps
            // focus in the combo, and the throw carries the message to the catch that shows it.
            // Text not found in m_ProcessTypeColl returns without cancelling.
            try
            {
                ///1-空间类型定性指标对应可选择的处理方式为直接计算或自定义函数计算
                ///2-特征类型定性指标对应可选择的处理方式为直接计算
                string ZBQUALIDESC = "对于空间状态类指标,只能选择预定义代码函数处理,\n对于空间距离类指标,除了可以选择预定义代码函数处理,还可以选择计算处理";
                string ZBQUALIDESC2 = "对于非空间类型的定性指标,只能选择直接输入";
                // The property type is derived from the cached effect Tag; a null Tag throws here,
                // and the catch shows that error instead.
                EnumGuiEffectType CurEnumGuiEffectType = (EnumGuiEffectType)cboEffectType.Tag;
                EnumGuiPropertyType CurEnumGuiPropertyType = WFPGuiBaseInfo.GetPropertyTypeByEffectType(CurEnumGuiEffectType);
                int TempInt = this.GetEnumValueByDescript(m_ProcessTypeColl, cboProcessType.Text.Trim());
                if (TempInt == -1)
                    return;
                EnumGuiProcessType CurEnumGuiProcessType = (EnumGuiProcessType)TempInt;

                if (CurEnumGuiPropertyType == EnumGuiPropertyType.Qualitative) //定性指标
                {
                    if (CurEnumGuiEffectType == EnumGuiEffectType.Positive) //空间维类型
                    {
                        if (CurEnumGuiProcessType != EnumGuiProcessType.DestineFunc && CurEnumGuiProcessType != EnumGuiProcessType.UserInput)
                        {
                            e.Cancel = true;
                            throw new System.Exception(ZBQUALIDESC);
                        }
                    }
                    else  //特征类型定性指标对应可选择的处理方式为直接计算
                    {
                        if (CurEnumGuiProcessType != EnumGuiProcessType.UserInput)
                        {
                            e.Cancel = true;
                            throw new System.Exception(ZBQUALIDESC2);
                        }
                    }
                }
                else //定量指标
                {
                    if (CurEnumGuiEffectType == EnumGuiEffectType.Negative)
                    {
                        if (CurEnumGuiProcessType != EnumGuiProcessType.DestineFunc && CurEnumGuiProcessType != EnumGuiProcessType.CustomFunc)  //定量指标不可以采用直接计算方式
                        {
                            e.Cancel = true;
                            throw new System.Exception(ZBQUALIDESC);
                        }
                    }
                    else
                        e.Cancel = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 指标效用类型控件项发生了改变时的事件
        /// </summary>
        private void cboEffectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(cboEffectType.Text))
                    return;
                // Caches the effect code. Other methods derive the property type from this Tag, so
                // the choice between QulGuiInfo and QunGuiInfo on save follows it.
                int TempInt = this.GetEnumValueByDescript(m_EffectTypeColl, cboEffectType.Text.Trim());
                if (TempInt == -1)
                    throw new System.Exception("无效的指标效用类型");
                EnumGuiEffectType CurEnumGuiEffectType = (EnumGuiEffectType)TempInt;
                cboEffectType.Tag = CurEnumGuiEffectType;   //缓存指标效用类型值
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 指标用途类型控件项发生了改变时的事件
        /// </summary>
        private void cboPurposeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(cboPurposeType.Text))
                    return;
                // Caches the purpose code that cboDestineFunc_SelectedIndexChanged reads for its
                // compatibility check.
                int TempInt = this.GetEnumValueByDescript(m_PurposeTypeColl, cboPurposeType.Text.Trim());
                if (TempInt == -1)
                    throw new System.Exception("无效的指标用途类型");
                EnumGuiPurposeType CurEnumGuiPropertyType = (EnumGuiPurposeType)TempInt;
                cboPurposeType.Tag = CurEnumGuiPropertyType;   //缓存指标用途类型值
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 指标空间维度类型控件项发生了改变时的事件
        /// </summary>
        private void cboDimensionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(cboDimensionType.Text))
                    return;
                int TempInt = this.GetEnumValueByDescript(m_DimensionTypeColl, cboDimensionType.Text);
                if (TempInt == -1)
                    throw new System.Exception("无效的指标空间维度类型");
                EnumGuiDimensionType CurEnumGuiDimensionType = (EnumGuiDimensionType)TempInt;
                cboDimensionType.Tag = CurEnumGuiDimensionType;   //缓存指标空间维度类型值
                // Picks the outer-reference type from the dimension: PlaneDist selects Plane,
                // SolidDist selects Solid and Else selects Circle, and any other dimension leaves
                // it unchanged. Setting Text selects the item and so runs
                // cboOuterRefType_SelectedIndexChanged, which caches that type.
                if (CurEnumGuiDimensionType == EnumGuiDimensionType.PlaneDist)
                    cboOuterRefType.Text = this.m_ValueOuterRefTypeColl[((int)EnumGuiValueOuterRefType.Plane).ToString()];
                else if (CurEnumGuiDimensionType == EnumGuiDimensionType.SolidDist)
                    cboOuterRefType.Text = this.m_ValueOuterRefTypeColl[((int)EnumGuiValueOuterRefType.Solid).ToString()];
                else if (CurEnumGuiDimensionType == EnumGuiDimensionType.Else)
                    cboOuterRefType.Text = this.m_ValueOuterRefTypeColl[((int)EnumGuiValueOuterRefType.Circle).ToString()];
            }
            catch (System.Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 指标外部引入类型控件项发生了改变时的事件
        /// </summary>
        private void cboOuterRefType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(cboOuterRefType.Text))
                    return;
                // Caches the reference type that LoadGuiInfoFromUIControl reads for OuterRef
                // processing; an unknown name is reported in a message box and Tag keeps its
                // previous value.
                int TempInt = this.GetEnumValueByDescript(m_ValueOuterRefTypeColl, cboOuterRefType.Text.Trim());

                if (TempInt == -1)
                    throw new System.Exception("无效的指标外部引入类型");
                EnumGuiValueOuterRefType CurEnumGuiValueOuterRefType = (EnumGuiValueOuterRefType)TempInt;
                cboOuterRefType.Tag = CurEnumGuiValueOuterRefType;   //缓存指标定量指标外部引入类型值
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);                
            }
        }

        /// <summary>
        /// 定性指标的输入类型控件项发生了改变时的事件
        /// </summary>
        private void cboInputType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(cboInputType.Text))
                    return;
                // Caches the input type that LoadGuiInfoFromUIControl uses for qualitative
                // records; an unknown name is reported and the previous Tag is kept.
                int TempInt = this.GetEnumValueByDescript(m_InputTypeColl, cboInputType.Text.Trim());
                if (TempInt == -1)
                    throw new System.Exception("无效的定性指标输入类型");
                EnumGuiInputType CurEnumGuiInputType = (EnumGuiInputType)TempInt;
                cboInputType.Tag = CurEnumGuiInputType;   //缓存定性指标的输入类型值
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);                
            }
        }

        /// <summary>
        /// 指标采用预定义函数处理发生了改变时的事件
        /// </summary>
        private void cboDestineFunc_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(cboDestineFunc.Text))
                    return;
                // Turns the shown Chinese name back into its FuncEnName key, then checks that the
                // function's purpose is among those that DatabaseUtil.GetCompatiblePurposeType
                // returns for the record's cached purpose.
                string SelectKey = this.GetKeyByDescript(m_DestineFuncColl, cboDestineFunc.Text);
                if (SelectKey == "")
                    throw new System.Exception("无效的预定义函数名称");
                EnumGuiPurposeType CurEnumGuiPurposeType = (EnumGuiPurposeType)System.Convert.ToInt32(m_DestineFuncPurposeColl[SelectKey]);

                EnumGuiPurposeType CurPurposeType = (EnumGuiPurposeType)cboPurposeType.Tag;

                List<EnumGuiPurposeType> ComapatibleGuiPurposeList = DatabaseUtil.GetCompatiblePurposeType(CurPurposeType);

                // On a mismatch the message is shown and Tag is not updated, so the combo shows
                // the new function while Tag still holds the previous compatible key, which a save
                // would use.
                if (!ComapatibleGuiPurposeList.Contains(CurEnumGuiPurposeType))
                    throw new System.Exception("当前指标用途类型'" + cboPurposeType.Text + "'与所选择的预定义函数用途类型'" + m_PurposeTypeColl[((int)CurEnumGuiPurposeType).ToString()] + "'不匹配,请重新选择" );
                
                cboDestineFunc.Tag = SelectKey;   //缓存采用预定义函数的名称             
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 定量指标引入源选择发生了改变时的事件
        /// </summary>
        private void cboOuterRefFieldOrGui_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(cboOuterRefFieldOrGui.Text))
                    return;
                // Looks the key up in m_AllowOuterRefFieldOrGui, the list the combo was built
                // from; the key, not the alias, is what SetGuiProcessProperty receives on save.
                string SelectKey = this.GetKeyByDescript(m_AllowOuterRefFieldOrGui, cboOuterRefFieldOrGui.Text.Trim());
                if (SelectKey == "")
                    throw new System.Exception("无效的引入源字段或指标名称");
                cboOuterRefFieldOrGui.Tag = SelectKey;   //缓存引入源字段或指标的名称             
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 对指标采用预定义函数处理发生了改变时的事件
        /// </summary>
        private void cboDestineFunc_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try  //对输入值进行合法性验证
            {
                // Runs the same compatibility check as cboDestineFunc_SelectedIndexChanged, but
                // cancels validation on failure so focus stays in the combo until a compatible
                // function is chosen.
                if (string.IsNullOrEmpty(cboDestineFunc.Text))
                    return;
                string SelectKey = this.GetKeyByDescript(m_DestineFuncColl, cboDestineFunc.Text);
                if (SelectKey == "")
                    throw new System.Exception("无效的预定义函数名称");
                EnumGuiPurposeType CurEnumGuiPurposeType = (EnumGuiPurposeType)System.Convert.ToInt32(m_DestineFuncPurposeColl[SelectKey]);

                EnumGuiPurposeType CurPurposeType = (EnumGuiPurposeType)cboPurposeType.Tag;

                List<EnumGuiPurposeType> ComapatibleGuiPurposeList = DatabaseUtil.GetCompatiblePurposeType(CurPurposeType);

                if (!ComapatibleGuiPurposeList.Contains(CurEnumGuiPurposeType))
                    throw new System.Exception("当前指标用途类型'" + cboPurposeType.Text + "'与所选择的预定义函数用途类型'" + m_PurposeTypeColl[((int)CurEnumGuiPurposeType).ToString()] + "'不匹配,请重新选择");
            }
            catch (Exception ex)  //如果是非法输入则取消编辑状态
            {
                e.Cancel = true;
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 在指标外部引入方式下拉列表区单击时进行更新外部引入源菜单列表
        /// </summary>
        private void cboOuterRefType_Click(object sender, EventArgs e)
        {
            try//根据指标的效用类型(定量指标),用途类型(环境、力学、地质、资源和战略研究)和外部引入方式(从同一个工作面的已有定量空间、特征指标引入、从其它图层对象引入)有对应的更新菜单列表
            {
                // Rebuilds the source list from the current effect, purpose and reference type the
                // same way GetAllowOuterRefFieldOrGui does, but reports errors in a message box.
                string GuiEnName = txtGuiEnName.Text.Trim();
                int TempInt = this.GetEnumValueByDescript(m_EffectTypeColl, cboEffectType.Text.Trim());
                if (TempInt == -1)
                    throw new System.Exception("无效的指标属性类型");
                EnumGuiEffectType CurEnumGuiEffectType = (EnumGuiEffectType)TempInt;
                EnumGuiPropertyType CurEnumGuiPropertyType = WFPGuiBaseInfo.GetPropertyTypeByEffectType(CurEnumGuiEffectType);

                TempInt = this.GetEnumValueByDescript(m_PurposeTypeColl, cboPurposeType.Text);
                if (TempInt == -1) 
                    throw new System.Exception("无效的指标用途类型");
                EnumGuiPurposeType CurEnumGuiPurposeType = (EnumGuiPurposeType)TempInt;

                TempInt = this.GetEnumValueByDescript(m_ValueOuterRefTypeColl, cboOuterRefType.Text);
                if (TempInt == -1)
                    throw new System.Exception("无效的外部引入类型");
                EnumGuiValueOuterRefType CurEnumGuiValueOuterRefType = (EnumGuiValueOuterRefType)TempInt;

                m_AllowOuterRefFieldOrGui = QunGuiInfo.GetFieldOrGuiByOuterRefType(CurEnumGuiPropertyType, CurEnumGuiPurposeType, CurEnumGuiValueOuterRefType, GuiEnName);
                cboOuterRefFieldOrGui.Items.Clear();

                for (int i = 0; i < m_AllowOuterRefFieldOrGui.Count; i++)
                    cboOuterRefFieldOrGui.Items.Add(m_AllowOuterRefFieldOrGui[i]);

                if(cboOuterRefFieldOrGui.Items.Count>0)
                    cboOuterRefFieldOrGui.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 进入自定义函数指标表达式编辑窗口
        /// </summary>
        private void btnDefineCustomCalcFunc_Click(object sender, EventArgs e)
        {
            try
            {
                // The property type comes from the cached effect Tag.
                EnumGuiEffectType CurEnumGuiEffectType = (EnumGuiEffectType)cboEffectType.Tag;
                EnumGuiPropertyType CurEnumGuiPropertyType = WFPGuiBaseInfo.GetPropertyTypeByEffectType(CurEnumGuiEffectType);
                WFPGuiBaseInfo CurGuiInfo;

                    // For a new record, a temporary object is filled from the controls; for an
                    // existing one, the loaded object itself is handed to the editor. The
                    // temporary object is not kept, so its expression reaches the saved record
                    // only through txtCalcExpression, which LoadAGuiInfoToEdit refills after the
                    // editor returns true.
                    if (m_IsNewGui)
                    {
                        if (CurEnumGuiPropertyType == EnumGuiPropertyType.Qualitative)
                            CurGuiInfo = new QulGuiInfo(System.Convert.ToInt32(txtGuiID.Text), txtGuiEnName.Text);
                        else
                            CurGuiInfo = new QunGuiInfo();
                        this.LoadGuiInfoFromUIControl(CurGuiInfo, true);
                    }
                    else
                    {
                        CurGuiInfo = m_CurGuiInfo;
                    }
                    // Both checks run on the object, so the expression editor opens only for a
                    // quantitative record whose process type is CustomFunc.
                    if (CurGuiInfo.GuiPropertyType == EnumGuiPropertyType.Qualitative)
                        throw new System.Exception("定性指标不能使用自定义函数计算指标值");
                    if (CurGuiInfo.GuiProcessType != EnumGuiProcessType.CustomFunc)
                        throw new System.Exception("只有处理方式为自定义函数计算的指标才能使用自定义函数表达式");
                    if (frmCustomFuncDefine.EditCustomFuncExpression(this, CurGuiInfo as QunGuiInfo))
                    {
                        // When no grid row has the object's GuiID, UpdateDataGridRow changes
                        // nothing, and the reload of the controls still copies the expression into
                        // txtCalcExpression.
                        this.UpdateDataGridRow(CurGuiInfo);
                        this.LoadAGuiInfoToEdit(CurGuiInfo);
                    }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 将用户界面中的基础指标属性保存到数据库
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The effect Tag decides whether a new record is built as a QulGuiInfo with the ID
                // shown in txtGuiID, or as a QunGuiInfo from its parameterless constructor.
                EnumGuiEffectType CurEnumGuiEffectType = (EnumGuiEffectType)cboEffectType.Tag;
                EnumGuiPropertyType CurEnumGuiPropertyType = WFPGuiBaseInfo.GetPropertyTypeByEffectType(CurEnumGuiEffectType);
                if (m_IsNewGui)
                {
                    if (CurEnumGuiPropertyType == EnumGuiPropertyType.Qualitative)   //定性指标
                        m_CurGuiInfo = new QulGuiInfo(System.Convert.ToInt32(txtGuiID.Text), txtGuiEnName.Text);
                    else                                                             //定量指标
                        m_CurGuiInfo = new QunGuiInfo();

                }
                // Order matters: the controls are copied into the object, the object is saved, and
                // only then are the list and grid updated. A failed save therefore adds no row and
                // leaves the mode and buttons as they were; in edit mode, the object in
                // m_AllGuiInfoList has already taken the control values.
                if (!this.LoadGuiInfoFromUIControl(m_CurGuiInfo, m_IsNewGui))  //加载用户界面中的数据
                    throw new System.Exception("从用户界面读取指标属性错误");
                if (!m_CurGuiInfo.SaveToDB())  //将指标数据保存到数据库中
                    throw new System.Exception("保存指标信息错误");
                if (m_IsNewGui==true)  //更新指标列表
                {
                    // Adds the saved object under its GuiID; Add throws if that ID is already in
                    // the list.
                    m_AllGuiInfoList.Add(m_CurGuiInfo.GuiID, m_CurGuiInfo);
                    DataTable CurDataTable = dgvAllGuiInfo.DataSource as DataTable;
                    CurDataTable.Rows.Add(this.FillDataTableByOneGuiInfo(m_CurGuiInfo));
                    CurDataTable.DefaultView.Sort = "指标编号 ASC";
                    // A quantitative record with PlaneDist or SolidDist dimension becomes a
                    // possible outer-reference source, matching the database filter in
                    // GetAllOuterRefFieldOrGuiAliasName apart from its IsUsed condition.
                    if (m_CurGuiInfo.GuiPropertyType == EnumGuiPropertyType.Quantitative && (m_CurGuiInfo.GuiDimensionType == EnumGuiDimensionType.PlaneDist || m_CurGuiInfo.GuiDimensionType == EnumGuiDimensionType.SolidDist))
                        m_AllOuteerRefFieldOrGui.Add(m_CurGuiInfo.GuiEnName, m_CurGuiInfo.GuiChName);
                }
                else//刷新并更新指标列表
                {
                    this.UpdateDataGridRow(m_CurGuiInfo);
                    // m_CurGuiInfo came from m_AllGuiInfoList in BeginEditGui, so this assignment
                    // stores the same reference the list already held.
                    if (m_CurGuiInfo.GuiPropertyType == EnumGuiPropertyType.Quantitative && (m_CurGuiInfo.GuiDimensionType == EnumGuiDimensionType.PlaneDist || m_CurGuiInfo.GuiDimensionType == EnumGuiDimensionType.SolidDist))
                        m_AllGuiInfoList[m_CurGuiInfo.GuiID] = m_CurGuiInfo;
                }
                // The input group stays enabled after saving; only the flags, buttons and status
                // text return to idle.
                m_IsNewGui = false;
                m_IsEditing = false;
                btnSave.Enabled = false;
                btnCancel.Enabled = false;
                sslblCurState.Text = "当前操作状态:    无";
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("在保存指标信息过程中发生错误:"+ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 取消指标编辑
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancelling reloads the controls from the selected row's object, discarding unsaved
            // input; the object itself changes only through a save or the expression editor.
            this.BeginEditGui();
            m_IsNewGui = false;
            m_IsEditing = false;
            btnCancel.Enabled = false;
            btnSave.Enabled = false;
            sslblCurState.Text = "当前操作状态:    无";
        }

        /// <summary>
        /// 主工具条按钮点击事件
        /// </summary>
        private void toolStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                DataTable CurDataTable;
                string strItemName = e.ClickedItem.Text;
                // Dispatch is by the clicked item's Text, so renaming a button's caption without
                // changing the matching case makes the click do nothing.
                switch (strItemName)
                {
                    case "新建指标":   //设置界面进入增加状态,并生成未使用过的指标编号
                        // Clears first, then applies add-mode enabling, then fills in the next
                        // free ID from WFPGuiBaseInfo.GetMaxDTypeIDAvaibleValue; the QulGuiInfo
                        // constructor in btnSave_Click parses this box.
                        this.ClearUIContent();
                        this.UpdateUIControl(false);
                        grpInputArea.Enabled = true;
                        txtGuiID.Text = WFPGuiBaseInfo.GetMaxDTypeIDAvaibleValue().ToString();
                        txtGuiChName.Focus();
                        m_IsNewGui = true;
                        m_IsEditing = false;
                        btnSave.Enabled = true;
                        btnCancel.Enabled = true;
                        sslblCurState.Text = "当前操作状态:    添加";
                        break;
                    case "修改指标":
                        // UpdateUIControl(true) must come before BeginEditGui: it disables
                        // cboProcessType and clears its selection, and BeginEditGui then loads the
                        // record and re-enables the combo for non-Qualitative records.
                        this.UpdateUIControl(true);
                        this.BeginEditGui();
                        grpInputArea.Enabled = true;
                        txtGuiChName.Focus();
                        m_IsNewGui = false;
                        m_IsEditing = true;
                        btnSave.Enabled = true;
                        btnCancel.Enabled = true;
                        sslblCurState.Text = "当前操作状态:    编辑";
                        break;
                    case "查询":   //过滤数据
                        frmFilterRow.FilterRow(this, dgvAllGuiInfo);
                        break;
                    case "刷新":   //更新数据
                        // Clears only the row filter and rebinds the table already in memory; the
                        // database is not read again.
                        CurDataTable =  WFPClientCommonUtil.GetDataTableFromGrid(dgvAllGuiInfo);
                        CurDataTable.DefaultView.RowFilter = "";
                        dgvAllGuiInfo.DataSource = CurDataTable;
                        dgvAllGuiInfo.Refresh();
                        break;
                    case "字段":   //选择显示相应字段
                        frmGrdColSelect.GridColSelect(dgvAllGuiInfo,this);
                        break;
                    case "打印预览":   //打印预览报表
                        // Both report calls take the grid and use 基础指标信息表 as the title.
                        SimpleReport.PreviewReport(dgvAllGuiInfo, "基础指标信息表");
                        break;
                    case "导出":   //导出报表
                        SimpleReport.ExportReport(dgvAllGuiInfo, "基础指标信息表");
                        break;
                    case "退出":    //关闭当前窗口
                        this.Close();
                        break;
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 选中要进行编辑的指标信息
        /// </summary>
        private void dgvAllGuiInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // Same steps as the 修改指标 toolbar case, except that grpInputArea is not enabled, so
                // the fields stay disabled until 新建指标 or 修改指标 has been clicked once.
                this.UpdateUIControl(true);
                this.BeginEditGui();
                txtGuiChName.Focus();
                m_IsNewGui = false;
                m_IsEditing = true;
                btnSave.Enabled = true;
                btnCancel.Enabled = true;
                sslblCurState.Text = "当前操作状态:    编辑";
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion               
    }
}
