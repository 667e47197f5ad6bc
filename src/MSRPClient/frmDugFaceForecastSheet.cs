/*
 * Runs the outburst forecast sheet for a driving face during one work shift. A FlexCell grid is
 * loaded from an XML template and filled with the face's bores, and the user types two indicator
 * values per bore and depth. The result is written to SQL Server. A static ShowForecastSheet sets
 * the map, layer, user and optional face. Load, New or Open-draft then checks the latest work log,
 * builds m_AllBoreInfoList, fills the bore rows and embeds the sketch images. Save-and-prewarning
 * validates, gathers per-depth values, writes the sheet snapshot and indicator rows, can call the
 * owner's AdvanceWorkFace by reflection, and deletes drafts; drafts are saved by hand or on a
 * timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using FlexCell;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.WFPCommon;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 掘进工作面防突报告单
    /// </summary>
    public class frmDugFaceForecastSheet : Form
    {
        /// <summary>
        /// LoadInputSheetTemplet looks for this template in the SheetTemplet folder under the
        /// application base directory, and throws if the file is missing or the grid cannot load
        /// it.
        /// </summary>
        private const string CInputSheetTempletName="掘进面防突报告单.xml";//掘进工作面防突报告单录入表模板名称
        /// <summary>
        /// Each bore takes two grid rows starting at row 4, so ten bores fill rows 4 to 23. This is
        /// why the grayed range ends at row 23 and the label and paste loops stop before row 24.
        /// </summary>
        private const int CMaxBoreCount = 10;//允许最大钻孔数量
        /// <summary>
        /// Bore i uses row CTopDepthValueRowIdx + 2*i for the first indicator and the row below it
        /// for the second; for example, bore 2 uses rows 8 and 9.
        /// </summary>
        private const int CTopDepthValueRowIdx = 4;//深度数值行起始行
        /// <summary>
        /// Depth columns start here. GatherBoreK1AndSFromUI turns column j into depth ((j - 7) /
        /// step + 1) * step, so with a step of 1, column 7 is depth 1 and column 10 is depth 4.
        /// </summary>
        private const int CStartDepthColIdx = 7;//深度数值列起始列
        /// <summary>
        /// Cell (31, 3) holds the drilling remark. LoadInputSheetTemplet writes DugUseDescript into
        /// it, and a click on it opens the remark builder dialog.
        /// </summary>
        private const int CBoreRemarkRowIdx = 31;//打钻备注行
        private const int CBoreRemarkColIdx = 3;//打钻备注列
        /// <summary>
        /// Keys under which the two sketch images are stored in InputGrid.Images; LoadBoreSketchMap
        /// adds an image only when its key is not already present.
        /// </summary>
        private const string CLeftBoreSketchKey = "LeftBoreSketch";//左钻孔剖面图标记
        private const string CRightBoreSketchKey = "RightBoreSketch";//右钻孔平面图标记
        /// <summary>
        /// Written to the Remark column of rows that come from remark-builder items, so these rows
        /// can be told apart from the grid's per-depth rows.
        /// </summary>
        private const string CSaveDescriptToGuiData = "从打钻过程描述项中提取";//从打钻过程描述项中添加到指标数据表中时添加的备注
        /// <summary>
        /// Remark for rows built from the per-depth values typed into the grid.
        /// </summary>
        private const string CSaveK1SToGuiData = "从突出预测表单提取";//从突出预测表单中添加到指标数据表中时添加的备注
        /// <summary>
        /// Input cells are painted white while printing, exporting or snapshotting, so the paper
        /// copy shows no edit coloring.
        /// </summary>
        private static Color CPrintInputRangeColor = Color.White;//打印时输入区颜色
        /// <summary>
        /// Color of the locked block of unused bore rows; it is repainted white only for printing.
        /// </summary>
        private static Color CNoInputRangeColor = Color.Gray;//无效输入区颜色
        /// <summary>
        /// Editable cells are shown yellow while editing. LoadInputSheetTemplet treats every
        /// non-white template cell as editable, so the template's coloring defines the input area.
        /// </summary>
        private static Color CEditInputRangeColor = Color.Yellow;//编辑时输入区颜色

        #region 控件声明
        /// <summary>
        /// Container created in InitializeComponent; Dispose releases it along with the timer
        /// registered in it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ToolStripContainer tscMain;
        private ToolStrip tspMain;
        private ToolStripButton tsbNew;
        private ToolStripButton tsbCancel;
        private StatusStrip stsMain;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbPreview;
        private ToolStripButton tsbExport;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbExit;
        private ToolStripButton tsbPrint;
        private FlexCell.Grid InputGrid;
        private ToolStripButton tsbPrintSet;
        private ToolStripButton tsbOpenFromDraft;
        private ToolStripDropDownButton tsbSave;
        private ToolStripMenuItem tsbSaveAndPrewarning;
        private ToolStripMenuItem tsbSaveAsDraft;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsbSaveSetting;
        private Timer tmrAutoSave;
        private ToolStripStatusLabel stlblAutoSaveNotify;
        private ToolStripStatusLabel stlblAutoSaveMode;
        /// <summary>
        /// Kept hidden; it is used only to draw the section and plan sketches into image files that
        /// LoadBoreSketchMap loads into the grid.
        /// </summary>
        private BoreSketchUIControl CurBoreSketchCtrl;
        #endregion
        #region 变量声明
        /// <summary>
        /// UserName goes into the GaugerName columns and is passed as the gauger to
        /// SaveForecastGuiValues; SaveDraftSheetToDB uses UserLoginID as the draft operator.
        /// </summary>
        private UserBaseInfo m_UserBaseInfo = null;//操作用户
        /// <summary>
        /// Set from the face's Get2DefaultValueSetting in Load, New and Open, and accepted only
        /// when it is K1Andh2, K1AndS or MaxKAndh2.
        /// </summary>
        private EnumWF2DefautValue m_Cur2DefaultValue = EnumWF2DefautValue.K1Andh2;//当前工作面两个默认指标值设置情况
        /// <summary>
        /// Rebuilt from m_Cur2DefaultValue. It supplies the two indicator names, the 2-meter step
        /// flags and the remark text that shape the template and the gathering logic.
        /// </summary>
        private WFPSheetInputValue m_CurInputValue = new WFPSheetInputValue(EnumWF2DefautValue.K1Andh2);//当前工作面输入数据情况
        /// <summary>
        /// Null when the form is opened with the layer overload; bore-sketch code then falls back
        /// to m_DesignTunnLayer.
        /// </summary>
        private IMap m_pMainMap = null;//主地图对象
        private IFeatureLayer m_DesignTunnLayer = null;//设计巷要素图层
        private string m_UserLoginID = string.Empty;//当前操作人
        private WorkFaceBaseInfo m_CurWorkFaceInfo = null;//当前工作面
        /// <summary>
        /// -1 means the face has no shift log yet, and LoadCheckExitsSheet refuses to continue.
        /// </summary>
        private int m_LatestWorkLogID;//当前工作面最新的当班日志ID
        /// <summary>
        /// Together with the face code, the work log ID and the group ID, this forms the key of
        /// every general, draft and delete query in the form.
        /// </summary>
        private EnumBoreUseType m_BoreUseType;//防突钻孔应用类型
        private int m_BoreGroupID;//防突钻孔编组号
        /// <summary>
        /// Keyed by BoreID, so bores are listed in ascending ID order. The position i in Values
        /// decides which grid rows (4 + 2*i and 5 + 2*i) belong to the bore.
        /// </summary>
        private SortedList<int, WorkFaceBoreInfo> m_AllBoreInfoList = new SortedList<int, WorkFaceBoreInfo>();//当前工作面所有有效钻孔
        /// <summary>
        /// Rebuilt from the year, month and day cells before saving and when the remark cell is
        /// clicked; it becomes GaugerDate and GuiDate in the saved rows.
        /// </summary>
        private DateTime m_BoreFinishDate = DateTime.Now;//本循环钻孔终孔时间
        /// <summary>
        /// Filled from the template's non-white cells. Cells inside m_InvalidInputRange are
        /// removed, and the list is saved with drafts so that colors can be restored later.
        /// </summary>
        private List<Cell> m_EditCellList = new List<Cell>();//可编辑的单元格列表
        /// <summary>
        /// Covers rows from the first unused bore slot down to row 23. It stays null when all ten
        /// slots are used, and ProcessGridPrintCtrl checks for null before coloring it.
        /// </summary>
        private Range m_InvalidInputRange = null;//无效输入区域
        /// <summary>
        /// Created on the first click of the remark cell and cleared by New and Open. While it is
        /// null, saving skips remark items and looks up indicators from the database instead.
        /// </summary>
        private DugFaceBoreDescriptInfo m_BoreDescriptInfo = null;//打钻备注信息
        /// <summary>
        /// True while a sheet is open for input. InitUIControl uses it to choose the toolbar state,
        /// and tsbSaveSetting only touches the timer when it is set.
        /// </summary>
        private bool m_IsEditing = false;//是否处于编辑模式
        /// <summary>
        /// Set by New and Open and cleared by a successful save or by Cancel. tsbExit reads it
        /// after an attempted save to decide whether to stay open.
        /// </summary>
        private bool m_IsUpdated = false;//在编辑过程中是否已经修改了数据
        #endregion

        /// <summary>
        /// Protected, so outside code creates the form through a ShowForecastSheet overload, which
        /// fills the fields that Load depends on.
        /// </summary>
        protected frmDugFaceForecastSheet()
        {
            InitializeComponent();
        }//构造函数

        /// <summary>
        /// Releases the designer container, which also owns the auto-save timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }//Dispose

        #region 窗体设计器生成的代码
        /// <summary>
        /// Starts the grid disabled at 2 by 2 and the sketch control hidden. It wires Load, the
        /// grid Click, every toolbar item and the timer Tick to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDugFaceForecastSheet));
            this.tscMain = new System.Windows.Forms.ToolStripContainer();
            this.stsMain = new System.Windows.Forms.StatusStrip();
            this.stlblAutoSaveMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.stlblAutoSaveNotify = new System.Windows.Forms.ToolStripStatusLabel();
            this.InputGrid = new FlexCell.Grid();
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
            this.CurBoreSketchCtrl = new IXVOTEC.MSRP.WFPCommon.BoreSketchUIControl();
            this.tscMain.BottomToolStripPanel.SuspendLayout();
            this.tscMain.ContentPanel.SuspendLayout();
            this.tscMain.TopToolStripPanel.SuspendLayout();
            this.tscMain.SuspendLayout();
            this.stsMain.SuspendLayout();
            this.tspMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tscMain
            // 
            this.tscMain.BottomToolStripPanel.Controls.Add(this.stsMain);
            this.tscMain.ContentPanel.Controls.Add(this.CurBoreSketchCtrl);
            this.tscMain.ContentPanel.Controls.Add(this.InputGrid);
            this.tscMain.ContentPanel.Size = new System.Drawing.Size(682, 298);
            this.tscMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscMain.LeftToolStripPanelVisible = false;
            this.tscMain.Location = new System.Drawing.Point(0, 0);
            this.tscMain.Name = "tscMain";
            this.tscMain.RightToolStripPanelVisible = false;
            this.tscMain.Size = new System.Drawing.Size(682, 345);
            this.tscMain.TabIndex = 0;
            this.tscMain.Text = "toolStripContainer1";
            this.tscMain.TopToolStripPanel.Controls.Add(this.tspMain);
            // 
            // stsMain
            // 
            this.stsMain.Dock = System.Windows.Forms.DockStyle.None;
            this.stsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stlblAutoSaveMode,
            this.stlblAutoSaveNotify});
            this.stsMain.Location = new System.Drawing.Point(0, 0);
            this.stsMain.Name = "stsMain";
            this.stsMain.Size = new System.Drawing.Size(682, 22);
            this.stsMain.TabIndex = 0;
            // 
            // stlblAutoSaveMode
            // 
            this.stlblAutoSaveMode.AutoSize = false;
            this.stlblAutoSaveMode.Name = "stlblAutoSaveMode";
            this.stlblAutoSaveMode.Size = new System.Drawing.Size(120, 17);
            this.stlblAutoSaveMode.Text = "自动保存草稿:开";
            this.stlblAutoSaveMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stlblAutoSaveNotify
            // 
            this.stlblAutoSaveNotify.Name = "stlblAutoSaveNotify";
            this.stlblAutoSaveNotify.Size = new System.Drawing.Size(0, 17);
            // 
            // InputGrid
            // 
            this.InputGrid.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("InputGrid.CheckedImage")));
            this.InputGrid.Cols = 2;
            this.InputGrid.DefaultFont = new System.Drawing.Font("宋体", 9F);
            this.InputGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InputGrid.Enabled = false;
            this.InputGrid.Font = new System.Drawing.Font("宋体", 9F);
            this.InputGrid.Location = new System.Drawing.Point(0, 0);
            this.InputGrid.Name = "InputGrid";
            this.InputGrid.Rows = 2;
            this.InputGrid.Size = new System.Drawing.Size(682, 298);
            this.InputGrid.TabIndex = 0;
            this.InputGrid.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("InputGrid.UncheckedImage")));
            this.InputGrid.Click += new FlexCell.Grid.ClickEventHandler(this.InputGrid_Click);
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
            this.tspMain.TabIndex = 0;
            // 
            // tsbNew
            // 
            this.tsbNew.Image = WFPClientRes.新增;
            this.tsbNew.ImageTransparentColor = System.Drawing.Color.Silver;
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Size = new System.Drawing.Size(49, 22);
            this.tsbNew.Text = "新建";
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbOpenFromDraft
            // 
            this.tsbOpenFromDraft.Image = WFPClientRes.打开;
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
            this.tsbSave.Image = WFPClientRes.保存;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Black;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(58, 22);
            this.tsbSave.Text = "保存";
            // 
            // tsbSaveAsDraft
            // 
            this.tsbSaveAsDraft.Name = "tsbSaveAsDraft";
            this.tsbSaveAsDraft.Size = new System.Drawing.Size(136, 22);
            this.tsbSaveAsDraft.Text = "保存为草稿";
            this.tsbSaveAsDraft.Click += new System.EventHandler(this.tsbSaveAsDraft_Click);
            // 
            // tsbSaveAndPrewarning
            // 
            this.tsbSaveAndPrewarning.Name = "tsbSaveAndPrewarning";
            this.tsbSaveAndPrewarning.Size = new System.Drawing.Size(136, 22);
            this.tsbSaveAndPrewarning.Text = "保存并预警";
            this.tsbSaveAndPrewarning.Click += new System.EventHandler(this.tsbSaveAndPrewarning_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(133, 6);
            // 
            // tsbSaveSetting
            // 
            this.tsbSaveSetting.Name = "tsbSaveSetting";
            this.tsbSaveSetting.Size = new System.Drawing.Size(136, 22);
            this.tsbSaveSetting.Text = "保存设置...";
            this.tsbSaveSetting.Click += new System.EventHandler(this.tsbSaveSetting_Click);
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
            // tmrAutoSave
            // 
            this.tmrAutoSave.Tick += new System.EventHandler(this.tmrAutoSave_Tick);
            // 
            // CurBoreSketchCtrl
            // 
            this.CurBoreSketchCtrl.Location = new System.Drawing.Point(43, 64);
            this.CurBoreSketchCtrl.Name = "CurBoreSketchCtrl";
            this.CurBoreSketchCtrl.Size = new System.Drawing.Size(655, 192);
            this.CurBoreSketchCtrl.TabIndex = 1;
            this.CurBoreSketchCtrl.Visible = false;
            // 
            // frmDugFaceForecastSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(682, 345);
            this.Controls.Add(this.tscMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmDugFaceForecastSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "掘进工作面预测报告单";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmDugFaceForecastSheet_Load);
            this.tscMain.BottomToolStripPanel.ResumeLayout(false);
            this.tscMain.BottomToolStripPanel.PerformLayout();
            this.tscMain.ContentPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.ResumeLayout(false);
            this.tscMain.TopToolStripPanel.PerformLayout();
            this.tscMain.ResumeLayout(false);
            this.tscMain.PerformLayout();
            this.stsMain.ResumeLayout(false);
            this.stsMain.PerformLayout();
            this.tspMain.ResumeLayout(false);
            this.tspMain.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// 显示对象自动确定突出预测类型窗体,使用地图方式获取设计巷层
        /// </summary>
        /// <param name="pMainMap">主地图对象</param>
        /// <param name="ParentForm">父窗体</param>
        /// <param name="UserLoginID">当前用户登陆编码</param>
        public static void ShowForecastSheet(IMap pMainMap, Form ParentForm, string UserLoginID)
        {
            // Leaves the face unset, so Load only sets up the toolbar and the user must pick a
            // face with New or open a draft.
            frmDugFaceForecastSheet SheetFrm = new frmDugFaceForecastSheet();
            // Making ParentForm the owner is what lets RequestPrewarning find the AdvanceWorkFace
            // method later through Owner.
            ParentForm.AddOwnedForm(SheetFrm);
            SheetFrm.m_pMainMap = pMainMap;
            SheetFrm.m_UserLoginID = UserLoginID;
            SheetFrm.m_UserBaseInfo = UserBaseInfo.GetUserBaseInfo(UserLoginID);
            // The layer name is built from the design tunnel face polygon type and looked up in
            // the given map; the result may be null if the map has no such layer.
            string DesignTunnLayerName = ZipClassName.GetLayerFullName(EnumLayerName.DesignTunnelFace, EnumGeometryType.Polygon);
            SheetFrm.m_DesignTunnLayer = MapLayerAOUtil.FindFeatureLayerByNameFromMap(SheetFrm.m_pMainMap, DesignTunnLayerName);
            SheetFrm.Show(ParentForm);
        }//ShowForecastSheet(使用地图)

        /// <summary>
        /// 显示指定工作面防突预测表单录入窗体,使用地图方式获取设计巷要素图层
        /// </summary>
        /// <param name="pMainMap">主地图对象</param>
        /// <param name="ParentForm">父窗体</param>
        /// <param name="CurWorkFaceInfo">当前工作面</param>
        /// <param name="UserLoginID">当前用户登陆编码</param>
        public static void ShowForecastSheet(IMap pMainMap,Form ParentForm, WFPWorkFaceBaseInfo CurWorkFaceInfo, string UserLoginID)
        {
            // Same as the map overload but with a face preset, so Load builds the sheet at once
            // and enters edit mode.
            frmDugFaceForecastSheet SheetFrm = new frmDugFaceForecastSheet();
            ParentForm.AddOwnedForm(SheetFrm);
            SheetFrm.m_pMainMap = pMainMap;
            SheetFrm.m_UserLoginID = UserLoginID;
            SheetFrm.m_UserBaseInfo = UserBaseInfo.GetUserBaseInfo(UserLoginID);
            SheetFrm.m_CurWorkFaceInfo = CurWorkFaceInfo;
            string DesignTunnLayerName = ZipClassName.GetLayerFullName(EnumLayerName.DesignTunnelFace, EnumGeometryType.Polygon);
            SheetFrm.m_DesignTunnLayer = MapLayerAOUtil.FindFeatureLayerByNameFromMap(SheetFrm.m_pMainMap, DesignTunnLayerName);
            SheetFrm.Show(ParentForm);
        }//ShowForecastSheet(使用地图)

        /// <summary>
        /// 显示指定工作面防突预测表单录入窗体,使用设计巷要素图层
        /// </summary>
        /// <param name="pDesignTunnelLayer">设计巷要素图层</param>
        /// <param name="ParentForm">父窗体</param>
        /// <param name="CurWorkFaceInfo">当前工作面</param>
        /// <param name="UserLoginID">当前用户登陆编码</param>
        public static void ShowForecastSheet(IFeatureLayer pDesignTunnelLayer, Form ParentForm, WFPWorkFaceBaseInfo CurWorkFaceInfo, string UserLoginID)
        {
            // Takes the layer directly and leaves m_pMainMap null, so New and
            // CheckAndUpdateBoreInfo use this layer rather than searching a map.
            frmDugFaceForecastSheet SheetFrm = new frmDugFaceForecastSheet();
            ParentForm.AddOwnedForm(SheetFrm);
            SheetFrm.m_UserLoginID = UserLoginID;
            SheetFrm.m_UserBaseInfo = UserBaseInfo.GetUserBaseInfo(UserLoginID);
            SheetFrm.m_CurWorkFaceInfo = CurWorkFaceInfo;
            SheetFrm.m_DesignTunnLayer = pDesignTunnelLayer;
            SheetFrm.Show(ParentForm);
        }//ShowForecastSheet(使用设计巷层)

        #region 功能函数

        /// <summary>
        /// 加载时检查当班日志是否存在,加载当班所有当前工作面的有效钻孔
        /// </summary>
        /// <returns>如果存在突出表单返回True,否则返回False</returns>
        private bool LoadCheckExitsSheet()
        {
            // Requires m_CurWorkFaceInfo. Sets m_LatestWorkLogID, m_BoreGroupID, m_BoreUseType and
            // m_AllBoreInfoList, then reports whether a general record already exists for face,
            // log, use type and group. Every failure is rethrown to the caller.
            try
            {
                m_LatestWorkLogID = m_CurWorkFaceInfo.GetLatestWorkLogID();
                if (m_LatestWorkLogID == -1)
                    throw new Exception("系统检查到工作面\"" + m_CurWorkFaceInfo.WorkFaceName + "\"还未开始作业,不能录入突出预测表单," + "\n如果现场已经开始施工,请及时通知相关部门录入掘进面当班进尺.");
                // Besides returning the group number, this call assigns m_BoreUseType through its
                // out parameter; that value is then used to filter the bore list and the existence
                // query.
                m_BoreGroupID = WorkFaceBoreInfo.GetBoreGroupID(m_CurWorkFaceInfo, false, out m_BoreUseType);
                List<int> AllValidBoreIDList = WorkFaceBoreInfo.GetAllValidBoreInfo(m_CurWorkFaceInfo.WorkFaceCode, m_LatestWorkLogID, m_BoreUseType);
                if (AllValidBoreIDList == null || AllValidBoreIDList.Count == 0)
                    throw new Exception("工作面\"" + m_CurWorkFaceInfo.WorkFaceName + "\"虽然已经开始作业,但没有新建钻孔,请先到钻孔维护模块中新建钻孔基本信息.");
                // Cleared before refilling so that bores of a previously selected face do not
                // carry over.
                m_AllBoreInfoList.Clear();
                WorkFaceBoreInfo TempWFBoreInfo;
                foreach (int BoreID in AllValidBoreIDList)
                {
                    TempWFBoreInfo = new WorkFaceBoreInfo(BoreID);
                    // A bore whose constructor leaves BoreID at -1 is skipped. SortedList.Add
                    // would throw if the same ID were listed twice.
                    if (TempWFBoreInfo.BoreID == -1) continue;
                    m_AllBoreInfoList.Add(TempWFBoreInfo.BoreID, TempWFBoreInfo);
                }
                bool FormIsExit = false;
                string BoreGeneralTableName = ZipClassName.GetLayerFullName(EnumLayerName.WFPBoreGeneral);
                string strQuery = "SELECT RID FROM " + BoreGeneralTableName + " WHERE FaceID=@FaceID AND OperationLogID=@WorkLogID AND BoreUseType=@BoreUseType AND GroupID=@GroupID";
                using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    SqlCommand CurCmd = new SqlCommand(strQuery, CurConn);
                    CurCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                    CurCmd.Parameters.Add("@WorkLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                    CurCmd.Parameters.Add("@BoreUseType", SqlDbType.Int).Value = (int)m_BoreUseType;
                    CurCmd.Parameters.Add("@GroupID", SqlDbType.Int).Value = m_BoreGroupID;
                    CurConn.Open();
                    object obj = CurCmd.ExecuteScalar();
                    // ExecuteScalar gives null when no row matches, and a DBNull value converts to
                    // an empty string, so either case counts as no existing sheet.
                    if (obj != null && !string.IsNullOrEmpty(obj.ToString())) FormIsExit = true;
                    CurConn.Close();
                }
                return FormIsExit;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }//LoadCheckExitsSheet

        /// <summary>
        /// 保存掘进工作面防突预测表单有关情况
        /// </summary>
        /// <param name="GaugerName">本次施工提取人</param>
        /// <param name="CycNumber">所属循环号</param>
        /// <param name="NewGeneralRID">保存完成后新建的钻孔一般情况编码</param>
        /// <param name="DeleteGeneralRID">保存时原来的钻孔一般情况编码</param>
        /// <returns>成功返回True,否则返回False</returns>
        private bool SaveForecastGeneralInfo(string GaugerName, string CycNumber,out int NewGeneralRID,out int DeleteGeneralRID)
        {
            // Both out values stay -1 unless the matching step completes. Any exception is caught
            // and reported as false, so the caller only sees a generic failure.
            NewGeneralRID = -1;
            DeleteGeneralRID = -1;
            try
            {
                BoreDescriptItemInfo BoreDescriptItemObj=null;
                // Cell (2, 20) holds the distance from this cycle's mark to the face;
                // ValidateUIData checks the same cell.
                Cell TempDistanceCell = InputGrid.Cell(2, 20);
                double BoreCycDistanceToFaceHead = TempDistanceCell.DoubleValue;//本掘进循环标记到掘进面的距离
                //煤层距离切眼远近
                double WFCoalDistanceToRef = 0;
                // The CoalCurThick remark item, if present, is parsed as a number and saved as
                // WorkFaceCoalThickness. A value that is not numeric leaves 0.
                if(m_BoreDescriptInfo!=null)
                {
                    if(m_BoreDescriptInfo.DescriptItemList.ContainsKey("CoalCurThick"))
                    {
                        BoreDescriptItemObj = m_BoreDescriptInfo.DescriptItemList["CoalCurThick"];
                        double.TryParse(BoreDescriptItemObj.WorkFaceValue.ToString(), out WFCoalDistanceToRef);
                    }
                }
                //碛头打钻前后瓦斯含量
                string BoreBeforeAfterCH4 = string.Empty;
                // Builds the methane text from the before and after items, each formatted to two
                // decimals with a percent sign. For example, 0.5 and 0.8 give "…0.50%" joined by a
                // comma to the after text "…0.80%"; when only one item exists, only that part is
                // written.
                if (m_BoreDescriptInfo != null)
                {
                    if (m_BoreDescriptInfo.DescriptItemList.ContainsKey("BoreBeforeCH4"))
                    {
                        BoreDescriptItemObj = m_BoreDescriptInfo.DescriptItemList["BoreBeforeCH4"];
                        double BoreBeforeCH4 = 0;
                        double.TryParse(BoreDescriptItemObj.WorkFaceValue.ToString(), out BoreBeforeCH4);
                        BoreBeforeAfterCH4 = "碛头打钻前瓦斯浓度" + BoreBeforeCH4.ToString("0.00") + "%";
                    }
                }
                if (m_BoreDescriptInfo != null)
                {
                    if (m_BoreDescriptInfo.DescriptItemList.ContainsKey("BoreAfterCH4"))
                    {
                        BoreDescriptItemObj = m_BoreDescriptInfo.DescriptItemList["BoreAfterCH4"];
                        double BoreAfterCH4 = 0;
                        double.TryParse(BoreDescriptItemObj.WorkFaceValue.ToString(), out BoreAfterCH4);
                        if (string.IsNullOrEmpty(BoreBeforeAfterCH4))
                            BoreBeforeAfterCH4 = "碛头打钻后瓦斯浓度" + BoreAfterCH4.ToString("0.00") + "%";
                        else
                            BoreBeforeAfterCH4 = BoreBeforeAfterCH4 +",打钻后瓦斯浓度" + BoreAfterCH4.ToString("0.00") + "%";
                    }
                }
                //煤层局部构造
                string WorkFaceGeography = string.Empty;
                // The tectonics remark item is stored as text in the Geography column; it stays
                // empty when no remark info or item exists.
                if (m_BoreDescriptInfo != null)
                {
                    if (m_BoreDescriptInfo.DescriptItemList.ContainsKey("TetocInstance"))
                    {
                        BoreDescriptItemObj = m_BoreDescriptInfo.DescriptItemList["TetocInstance"];
                        WorkFaceGeography = BoreDescriptItemObj.WorkFaceValue.ToString();
                    }                    
                }
                //保存该原始图片以及转换为MIS图所需数据
                string CurTempPath = AppDomain.CurrentDomain.BaseDirectory + "Temp";
                if (!Directory.Exists(CurTempPath)) Directory.CreateDirectory(CurTempPath);
                string FileName = System.DateTime.Now.Ticks.ToString() + ".flx";
                if (File.Exists(CurTempPath + "\\" + FileName))
                    File.Delete(CurTempPath + "\\" + FileName);
                // The snapshot is taken in print colors so that a stored sheet has white input
                // cells; the edit colors are restored right after.
                ProcessGridPrintCtrl(true);
                InputGrid.SaveFile(CurTempPath + "\\" + FileName);
                ProcessGridPrintCtrl(false);
                byte[] SourceData = WFPClientCommonUtil.FileToBlod(CurTempPath + "\\" + FileName);
                File.Delete(CurTempPath + "\\" + FileName);
                string CurBoreIDList = string.Empty;
                // Joins the bore IDs in key order with a leading comma that Substring then
                // removes. IDs 12 and 15 give ",12,15" and then "12,15"; with no bores the string
                // stays empty.
                for (int i = 0; i < m_AllBoreInfoList.Count; i++)
                {
                    int BoreID = m_AllBoreInfoList.Values[i].BoreID;
                    CurBoreIDList = CurBoreIDList + "," + BoreID.ToString();
                } 
                if (CurBoreIDList.Length > 0) CurBoreIDList = CurBoreIDList.Substring(1);
                using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    CurConn.Open();
                    // One transaction covers the lookup, the update or insert, the old snapshot
                    // delete and the new snapshot insert.
                    SqlTransaction tran = CurConn.BeginTransaction();
                    bool IsUpdate = false;
                    string BoreGeneralTableName = ZipClassName.GetLayerFullName(EnumLayerName.WFPBoreGeneral);
                    string BoreSheetTestTableName = ZipClassName.GetLayerFullName(EnumLayerName.WFPBoreSheetTest);
                    //查找原钻孔一般情况ID
                    string strQuery = "SELECT RID FROM " + BoreGeneralTableName +
                    " WHERE OperationLogID=@WorkLogID AND FaceID=@FaceID AND BoreUseType=@BoreUseType AND GroupID=@GroupID";
                    SqlCommand CurCmd = new SqlCommand(strQuery, CurConn, tran);
                    CurCmd.Parameters.Add("@WorkLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                    CurCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                    CurCmd.Parameters.Add("@BoreUseType", SqlDbType.Int).Value = (int)m_BoreUseType;
                    CurCmd.Parameters.Add("@GroupID", SqlDbType.Int).Value = m_BoreGroupID;
                    object obj = CurCmd.ExecuteScalar();
                    // An existing general row for the key switches to update mode, and its RID is
                    // kept so that the old snapshot rows can be removed.
                    if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                    {
                        IsUpdate = true;
                        DeleteGeneralRID = (int)obj;
                    }
                    // Both branches end with a SELECT that returns the most recent RID for the
                    // log, face and use type; ExecuteScalar reads that value as NewGeneralRID.
                    if (IsUpdate)
                        strQuery = "UPDATE " + BoreGeneralTableName + " SET CycNumber=@CycNumber,BoreCount=@BoreCount,WorkFaceCoalThickness=@CoalThick," +
                            "Ch4Instance=@Ch4Instance,Geography=@Geography,DistanceToRefPoint=@DistanceToRefPoint,GaugerName=@GaugerName,GaugerDate=@GaugerDate,OperatorID=@OperatorID,RcdTime=GETDATE() " +
                            " WHERE OperationLogID=@WorkLogID AND FaceID=@FaceID AND BoreUseType=@BoreUseType AND GroupID=@GroupID; SELECT TOP 1 RID FROM " +
                            BoreGeneralTableName + " WHERE OperationLogID=@WorkLogID AND FaceID=@FaceID AND BoreUseType=@BoreUseType  ORDER BY RcdTime DESC";
                    else
                        strQuery = "INSERT INTO " + BoreGeneralTableName + "(OperationLogID,FaceID,CycNumber,BoreUseType,BoreCount,GroupID,WorkFaceCoalThickness,Ch4Instance,Geography," +
                            "DistanceToRefPoint,GaugerName,GaugerDate,OperatorID,RcdTime) " +
                            " VALUES(@WorkLogID,@FaceID,@CycNumber,@BoreUseType,@BoreCount,@GroupID,@CoalThick,@Ch4Instance,@Geography,@DistanceToRefPoint,@GaugerName," +
                            "@GaugerDate,@OperatorID,GETDATE()); SELECT TOP 1 RID FROM " + BoreGeneralTableName + " WHERE OperationLogID=@WorkLogID AND FaceID=@FaceID AND BoreUseType=@BoreUseType  ORDER BY RcdTime DESC";
                    CurCmd.CommandText = strQuery;
                    // The parameter set is cleared and rebuilt because the update or insert text
                    // uses more names than the lookup did.
                    CurCmd.Parameters.Clear();
                    CurCmd.Parameters.Add("@WorkLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                    CurCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                    CurCmd.Parameters.Add("@CycNumber", SqlDbType.VarChar).Value = CycNumber;
                    CurCmd.Parameters.Add("@BoreUseType", SqlDbType.Int).Value = (int)m_BoreUseType;
                    CurCmd.Parameters.Add("@BoreCount", SqlDbType.Int).Value = m_AllBoreInfoList.Count;
                    CurCmd.Parameters.Add("@GroupID", SqlDbType.Int).Value = m_BoreGroupID;
                    CurCmd.Parameters.Add("@Ch4Instance", SqlDbType.VarChar).Value = BoreBeforeAfterCH4;
                    CurCmd.Parameters.Add("@Geography", SqlDbType.VarChar).Value = WorkFaceGeography;
                    CurCmd.Parameters.Add("@DistanceToRefPoint", SqlDbType.Float).Value = BoreCycDistanceToFaceHead;
                    CurCmd.Parameters.Add("@GaugerName", SqlDbType.VarChar).Value = m_UserBaseInfo.UserName;
                    // m_BoreFinishDate must already hold the date from the grid;
                    // tsbSaveAndPrewarning sets it just before calling this method.
                    CurCmd.Parameters.Add("@GaugerDate", SqlDbType.SmallDateTime).Value = m_BoreFinishDate;
                    CurCmd.Parameters.Add("@OperatorID", SqlDbType.VarChar).Value = m_UserLoginID;
                    CurCmd.Parameters.Add("@CoalThick", SqlDbType.Float).Value = WFCoalDistanceToRef;

                    obj = CurCmd.ExecuteScalar();
                    NewGeneralRID = (int)obj;
                    //删除原始图片和原始图片MIS信息表
                    if (DeleteGeneralRID != -1)
                    {
                        strQuery = "DELETE FROM " + BoreSheetTestTableName + " WHERE GeneralRID=" + DeleteGeneralRID.ToString();
                        CurCmd.CommandText = strQuery;
                        CurCmd.Parameters.Clear();
                        CurCmd.ExecuteNonQuery();
                    }
                    //插入原始图片和原始图片MIS信息表
                    strQuery = "INSERT INTO " + BoreSheetTestTableName + "(GeneralRID,SheetType,SheetNum,CurBoreCount,CurBoreIDList,SourceSheet,RcdTime) VALUES(@GeneralRID,@SheetType,@SheetNum,@CurBoreCount,@CurBoreIDList,@SourceSheet,GETDATE())";
                    CurCmd.CommandText = strQuery;
                    CurCmd.Parameters.Clear();
                    CurCmd.Parameters.Add("@GeneralRID", SqlDbType.Int).Value = NewGeneralRID;
                    // The sheet is stored as type 1, number 0, which is the same pair
                    // SaveDraftSheetToDB writes for drafts.
                    CurCmd.Parameters.Add("@SheetType", SqlDbType.Int).Value = 1;
                    CurCmd.Parameters.Add("@SheetNum", SqlDbType.Int).Value = 0;
                    CurCmd.Parameters.Add("@CurBoreCount", SqlDbType.Int).Value = m_AllBoreInfoList.Count;
                    CurCmd.Parameters.Add("@CurBoreIDList", SqlDbType.VarChar).Value = CurBoreIDList;
                    CurCmd.Parameters.Add("@SourceSheet", SqlDbType.Image).Value = SourceData;
                    // If no snapshot row is inserted, the transaction is rolled back and an
                    // exception is thrown; the outer catch turns it into a false return.
                    if (CurCmd.ExecuteNonQuery() == 0)
                    {
                        tran.Rollback();
                        CurConn.Close();
                        throw new Exception("保存当前预测表单失败");
                    }
                    tran.Commit();
                    CurConn.Close();
                }
                // The general row and the snapshot are committed here, before the caller runs
                // SaveForecastGuiValues in its own separate transaction.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }//SaveForecastGeneralInfo

        /// <summary>
        /// 保存掘进工作面防突预测有关指标情况
        /// </summary>
        /// <param name="NewGeneralRID">保存完成后新建的钻孔一般情况编码</param>
        /// <param name="DeleteGeneralRID">保存时原来的钻孔一般情况编码</param>
        /// <param name="SDepthValueList">S值记录型集</param>
        /// <param name="K1DepthValueList">K1值记录型集</param>
        /// <param name="BoreFinishDate">本次施工日期</param>
        /// <param name="GaugerName">本次施工提取人</param>
        /// <returns>成功返回True,否则返回False</returns>
        private bool SaveForecastGuiValues(int NewGeneralRID, int DeleteGeneralRID, SortedList<int, SortedList<int, double>> SDepthValueList, SortedList<int, SortedList<int, double>> K1DepthValueList,DateTime BoreFinishDate, string GaugerName)
        {
            // Writes indicator values into three tables within one transaction: face-level rows,
            // bore-level rows, and bore-and-depth rows taken from the grid. Rows linked to
            // DeleteGeneralRID are removed first. Any failure rolls back and returns false.
            try
            {
                string WFPWorkFaceGuiTableName = ZipClassName.GetLayerFullName(EnumLayerName.WFPWorkFaceInfV);
                string WFPBorePointTableName = ZipClassName.GetLayerFullName(EnumLayerName.WFPBorePoint);
                string WFPBoreGuiTableName = ZipClassName.GetLayerFullName(EnumLayerName.WFPBoreInfV);
                string DeleteSql = "DELETE FROM " + WFPWorkFaceGuiTableName + " WHERE GeneralRID=@DeleteGeneralRID";
                string DeleteSql1 = "DELETE FROM " + WFPBorePointTableName + " WHERE GeneralRID=@DeleteGeneralRID";
                string DeleteSql2 = "DELETE FROM " + WFPBoreGuiTableName + " WHERE GeneralRID=@DeleteGeneralRID";
                string IV1Cmm = "INSERT INTO " + WFPWorkFaceGuiTableName + "(GeneralRID,FaceID,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorID,RcdTime,Remark) " +
                    "VALUES(@NewGeneralRID,@FaceID,@GuiID,@OperationLogID,@GuiDate,@GuiSrcValue,@GaugerName,@OperatorID,GETDATE(),@Remark)";
                string IV2Cmm = "INSERT INTO " + WFPBorePointTableName + "(GeneralRID,BoreID,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorID,RcdTime,Remark) " +
                    "VALUES(@NewGeneralRID,@BoreID,@GuiID,@OperationLogID,@GuiDate,@GuiSrcValue,@GaugerName,@OperatorID,GETDATE(),@Remark)";
                string IV3Cmm = "INSERT INTO " + WFPBoreGuiTableName + "(GeneralRID,BoreID,Depth,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorID,RcdTime,Remark) " +
                    "VALUES(@NewGeneralRID,@BoreID,@Depth,@GuiID,@OperationLogID,@GuiDate,@GuiSrcValue,@GaugerName,@OperatorID,GETDATE(),@Remark)";
                //提取工作面中用到的指标信息
                SortedList<string, WFPGuiBaseInfo> UsedGuiInfoList = null;
                // Indicator definitions come from the remark info when it exists. Otherwise all of
                // the face's indicators are loaded and keyed by their upper-cased English name,
                // and the first one wins when two names differ only by case.
                if(m_BoreDescriptInfo!=null)
                    UsedGuiInfoList = m_BoreDescriptInfo.UsedGuiInfoList;
                else//搜索该工作面相关的指标,加载后的名称为大写形式
                {
                    WFPWorkFaceBaseInfo CurWFPWorkFaceObj = new WFPWorkFaceBaseInfo(m_CurWorkFaceInfo.WorkFaceCode);
                    List<WFPGuiBaseInfo> AllGuiInfoList = CurWFPWorkFaceObj.GetAllGuiInfo(true);
                    UsedGuiInfoList = new SortedList<string, WFPGuiBaseInfo>();
                    foreach (WFPGuiBaseInfo TempObj in AllGuiInfoList)
                    {
                        WFPGuiBaseInfo CurGuiInfo = TempObj;
                        if (!UsedGuiInfoList.ContainsKey(CurGuiInfo.GuiEnName.ToUpper()))
                            UsedGuiInfoList.Add(CurGuiInfo.GuiEnName.ToUpper(), CurGuiInfo);
                    }
                }                                
                using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    CurConn.Open();
                    SqlTransaction CurTrans = CurConn.BeginTransaction();
                    try
                    {
                        // The command starts with the first delete text; when there is nothing to
                        // delete, the text is replaced before its first use.
                        SqlCommand CurCmd = new SqlCommand(DeleteSql, CurConn, CurTrans);

                        // All three delete statements share the @DeleteGeneralRID parameter, so it
                        // is added once and only CommandText changes between them.
                        if (DeleteGeneralRID != -1)//删除原来的信息
                        {
                            CurCmd.Parameters.Add("@DeleteGeneralRID", SqlDbType.Int).Value = DeleteGeneralRID;
                            CurCmd.ExecuteNonQuery();
                            CurCmd.CommandText = DeleteSql1;
                            CurCmd.ExecuteNonQuery();
                            CurCmd.CommandText = DeleteSql2;
                            CurCmd.ExecuteNonQuery();
                        }
                        //保存本次保存的信息
                        if (m_BoreDescriptInfo != null)
                        {
                            IList<BoreDescriptItemInfo> DescriptItemColl = m_BoreDescriptInfo.DescriptItemList.Values;
                            foreach (BoreDescriptItemInfo DescriptItemObj in DescriptItemColl)
                            {
                                // Remark items not marked UseToForecast are left out of the
                                // indicator tables.
                                if (!DescriptItemObj.UseToForecast)
                                    continue;
                                WFPGuiBaseInfo GuiObj = DescriptItemObj.RelateGuiInfo;
                                // Simple indicators give one face row per item; DrillHole
                                // indicators give one row per form bore that has a value in the
                                // item's BoreValueList.
                                if (GuiObj.GuiDimensionType == EnumGuiDimensionType.Simple)//在工作面上提取
                                {
                                    CurCmd.Parameters.Clear();
                                    CurCmd.CommandText = IV1Cmm;
                                    CurCmd.Parameters.Add("@NewGeneralRID", SqlDbType.Int).Value = NewGeneralRID;
                                    CurCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                                    CurCmd.Parameters.Add("@GuiID", SqlDbType.Int).Value = GuiObj.GuiID;
                                    //根据指标类型－文字型为位置值;数字型为浮点数
                                    CurCmd.Parameters.Add("@GuiSrcValue", SqlDbType.Float);
                                    // Text indicators are stored as the integer of their score
                                    // enum, with an empty value becoming NoneScore. Numeric
                                    // indicators are parsed, and text that fails to parse is
                                    // stored as 0.
                                    if (GuiObj.GuiPropertyType == EnumGuiPropertyType.STRING)
                                    {
                                        EnumQulGuiScore GuiScoreValue = EnumQulGuiScore.NoneScore;
                                        if (string.IsNullOrEmpty(DescriptItemObj.WorkFaceValue.ToString())==false)
                                            GuiScoreValue = (EnumQulGuiScore)DescriptItemObj.WorkFaceValue;
                                        CurCmd.Parameters["@GuiSrcValue"].Value = (int)GuiScoreValue;
                                    }
                                    else
                                    {
                                        double dvalue = 0;
                                        double.TryParse(DescriptItemObj.WorkFaceValue.ToString(), out dvalue);
                                        CurCmd.Parameters["@GuiSrcValue"].Value = dvalue;
                                    }
                                    CurCmd.Parameters.Add("@OperationLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                                    CurCmd.Parameters.Add("@GuiDate", SqlDbType.SmallDateTime).Value = BoreFinishDate;
                                    CurCmd.Parameters.Add("@GaugerName", SqlDbType.VarChar).Value = GaugerName;
                                    CurCmd.Parameters.Add("@OperatorID", SqlDbType.VarChar).Value = m_UserLoginID;
                                    CurCmd.Parameters.Add("@Remark", SqlDbType.VarChar).Value = CSaveDescriptToGuiData;
                                    CurCmd.ExecuteNonQuery();
                                }
                                else if (GuiObj.GuiDimensionType == EnumGuiDimensionType.DrillHole)//在钻孔上提取
                                {
                                    CurCmd.Parameters.Clear();
                                    CurCmd.CommandText = IV2Cmm;
                                    CurCmd.Parameters.Add("@NewGeneralRID", SqlDbType.Int).Value = NewGeneralRID;
                                    CurCmd.Parameters.Add("@BoreID", SqlDbType.Int);
                                    CurCmd.Parameters.Add("@GuiID", SqlDbType.Int).Value = GuiObj.GuiID;
                                    CurCmd.Parameters.Add("@GuiSrcValue", SqlDbType.Float);
                                    CurCmd.Parameters.Add("@OperationLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                                    CurCmd.Parameters.Add("@GuiDate", SqlDbType.SmallDateTime).Value = BoreFinishDate;
                                    CurCmd.Parameters.Add("@GaugerName", SqlDbType.VarChar).Value = GaugerName;
                                    CurCmd.Parameters.Add("@OperatorID", SqlDbType.VarChar).Value = m_UserLoginID;
                                    CurCmd.Parameters.Add("@Remark", SqlDbType.VarChar).Value = CSaveDescriptToGuiData;
                                    // Parameters are added once; only @BoreID and @GuiSrcValue
                                    // change on each pass over the bores.
                                    foreach (WorkFaceBoreInfo BoreObj in m_AllBoreInfoList.Values)
                                    {
                                        if (!DescriptItemObj.BoreValueList.ContainsKey(BoreObj.BoreID))
                                            continue;
                                        //根据指标类型－文字型为位置值;数字型为浮点数
                                        if (GuiObj.GuiPropertyType == EnumGuiPropertyType.STRING)
                                        {
                                            EnumQulGuiScore GuiScoreValue = EnumQulGuiScore.NoneScore;
                                            if (string.IsNullOrEmpty(DescriptItemObj.BoreValueList[BoreObj.BoreID].ToString()) == false)
                                                GuiScoreValue = (EnumQulGuiScore)DescriptItemObj.BoreValueList[BoreObj.BoreID];
                                            CurCmd.Parameters["@GuiSrcValue"].Value = (int)GuiScoreValue;
                                        }
                                        else
                                        {
                                            double dvalue = 0;
                                            double.TryParse(DescriptItemObj.BoreValueList[BoreObj.BoreID].ToString(), out dvalue);
                                            CurCmd.Parameters["@GuiSrcValue"].Value = dvalue;
                                        }
                                        CurCmd.Parameters["@BoreID"].Value = BoreObj.BoreID;
                                        CurCmd.ExecuteNonQuery();
                                    }
                                }
                            }
                        }

                        //保存输入表单中的S和K1指标地点信息
                        CurCmd.Parameters.Clear();
                        CurCmd.CommandText = IV3Cmm;
                        CurCmd.Parameters.Add("@NewGeneralRID", SqlDbType.Int).Value = NewGeneralRID;
                        CurCmd.Parameters.Add("@BoreID", SqlDbType.Int);
                        CurCmd.Parameters.Add("@Depth", SqlDbType.Int);
                        CurCmd.Parameters.Add("@GuiID", SqlDbType.Int);
                        CurCmd.Parameters.Add("@OperationLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                        CurCmd.Parameters.Add("@GuiDate", SqlDbType.SmallDateTime).Value = BoreFinishDate;
                        CurCmd.Parameters.Add("@GuiSrcValue", SqlDbType.Float);
                        CurCmd.Parameters.Add("@GaugerName", SqlDbType.VarChar).Value = GaugerName;
                        CurCmd.Parameters.Add("@OperatorID", SqlDbType.VarChar).Value = m_UserLoginID;
                        CurCmd.Parameters.Add("@Remark", SqlDbType.VarChar).Value = CSaveK1SToGuiData;

                        // Second-row values are stored only if that indicator name, upper-cased,
                        // is in UsedGuiInfoList. For example, SDepthValueList {5: {1: 2.3, 2:
                        // 2.8}} inserts two rows for bore 5, at depths 1 and 2.
                        if (UsedGuiInfoList.ContainsKey(m_CurInputValue.SecondGuiEnName.ToUpper()))//保存S钻孔指标值地点信息
                        {
                            WFPGuiBaseInfo TempObj = UsedGuiInfoList[m_CurInputValue.SecondGuiEnName.ToUpper()];                            
                            CurCmd.Parameters["@GuiID"].Value = TempObj.GuiID;
                            foreach (int BoreID in SDepthValueList.Keys)
                            {
                                CurCmd.Parameters["@BoreID"].Value = BoreID;
                                foreach (KeyValuePair<int, double> DepthValue in SDepthValueList[BoreID])
                                {
                                    CurCmd.Parameters["@Depth"].Value = DepthValue.Key;
                                    CurCmd.Parameters["@GuiSrcValue"].Value = DepthValue.Value;
                                    CurCmd.ExecuteNonQuery();
                                }
                            }
                        }
                        // First-row values follow the same rule under the first indicator's name;
                        // a name missing from the list skips all of its rows without error.
                        if (UsedGuiInfoList.ContainsKey(m_CurInputValue.FirstGuiEnName.ToUpper()))//保存K1钻孔指标值地点信息
                        {
                            WFPGuiBaseInfo TempObj = UsedGuiInfoList[m_CurInputValue.FirstGuiEnName.ToUpper()];
                            CurCmd.Parameters["@GuiID"].Value = TempObj.GuiID;
                            foreach (int BoreID in K1DepthValueList.Keys)
                            {
                                CurCmd.Parameters["@BoreID"].Value = BoreID;
                                foreach (KeyValuePair<int, double> DepthValue in K1DepthValueList[BoreID])
                                {
                                    CurCmd.Parameters["@Depth"].Value = DepthValue.Key;
                                    CurCmd.Parameters["@GuiSrcValue"].Value = DepthValue.Value;
                                    CurCmd.ExecuteNonQuery();
                                }
                            }
                        }

                        CurTrans.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // Rollback keeps the three tables unchanged; the exception is then
                        // rethrown to the outer catch, which returns false.
                        CurTrans.Rollback();
                        throw ex;
                    }
                }//using
            }
            catch (Exception)
            {
                return false;
            }
        }//SaveForecastGuiValues

        /// <summary>
        /// 从数据库中加载保存的草图
        /// </summary>
        /// <param name="DraftSheetRID">草图记录编码</param>
        /// <returns>成功返回True,否则返回False</returns>
        private bool LoadDraftSheetFromDB(int DraftSheetRID)
        {
            // Reads the first snapshot row of the draft, ordered by SheetNum. It restores the grid
            // from the blob and rebuilds m_EditCellList and m_InvalidInputRange from their stored
            // strings. A failure shows a warning and returns false.
            try
            {
                string WFPBoreSheetTestTableName = ZipClassName.GetLayerFullName(EnumLayerName.WFPDraftSheetTest);
                using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    string strQuery = "SELECT SheetType,SheetNum,CurBoreCount,CurBoreIDList,SourceSheet,InputCellList,NoInputRange FROM " + WFPBoreSheetTestTableName + 
                        " WHERE DraftRID=" + DraftSheetRID.ToString()+" ORDER BY SheetNum ASC";
                    SqlCommand CurCmd = new SqlCommand(strQuery, CurConn);
                    CurConn.Open();
                    SqlDataReader CurReader = CurCmd.ExecuteReader();
                    // A draft ID with no snapshot rows ends here as a failure.
                    if (!CurReader.Read()) throw new Exception("根据编号从服务器加载突出预测表单草稿失败");
                    EnumOutburstSheetType CurSheetType = (EnumOutburstSheetType)CurReader.GetInt32(0);

                    int SheetNum = CurReader.GetInt32(1);
                    int CurBoreCount = CurReader.GetInt32(2);
                    string CurBoreIDList = CurReader.GetString(3);
                    byte[] SourceSheetBlod = new byte[0];
                    // A null blob becomes an empty array, and null cell and range strings become
                    // empty strings, before they are passed to the conversion helpers.
                    if (!CurReader.IsDBNull(4)) SourceSheetBlod = (byte[])CurReader.GetValue(4);
                    string UserInputCell = CurReader.IsDBNull(5) ? "" : CurReader.GetString(5);
                    string NoInputRangeCell = CurReader.IsDBNull(6) ? "" : CurReader.GetString(6);
                    //加载原始图片到输入单元格
                    OutburstSheetUtil.LoadFlexFileFromBlod(this.InputGrid, SourceSheetBlod);
                    this.m_EditCellList = OutburstSheetUtil.ConvertStringToCellList(this.InputGrid, UserInputCell);
                    this.m_InvalidInputRange = OutburstSheetUtil.ConvertStringToRange(this.InputGrid, NoInputRangeCell);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }//LoadDraftSheetFromDB

        /// <summary>
        /// 将当前录入的表单保存为草稿
        /// </summary>
        /// <returns>如果保存成功则返回保存的草稿名称,否则返回空串</returns>
        private string SaveDraftSheetToDB(EnumOutburstDraftSheetType DraftSheetType)
        {
            // Finds the next serial number for face, log, use type and group, and inserts a draft
            // header and its grid snapshot in one transaction. Returns the draft name, or an empty
            // string when an insert yields nothing. Other exceptions reach the caller.
            try
            {
                string WFPOutburstDraftSheetTableName = ZipClassName.GetLayerFullName(EnumLayerName.WFPOutburstDraftSheet);
                string WFPBoreSheetTestTableName = ZipClassName.GetLayerFullName(EnumLayerName.WFPDraftSheetTest);
                using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    CurConn.Open();
                    SqlTransaction CurTrans = CurConn.BeginTransaction();
                    //生成服务器草稿表单名称                
                    int SerialNum = 1;
                    // ISNULL makes the first draft for a key serial 1. If serials 1 and 2 exist,
                    // the next is 3 and the draft is named with the face name followed by "-3".
                    string strQuery = "SELECT ISNULL(MAX(SerialNum),0)+1 FROM " + WFPOutburstDraftSheetTableName +
                        " WHERE FaceID=@FaceID AND OperationLogID=@WorkLogID AND BoreUseType=@BoreUseType AND GroupID=@GroupID";
                    SqlCommand CurCmd = new SqlCommand(strQuery, CurConn, CurTrans);
                    CurCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                    CurCmd.Parameters.Add("@WorkLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                    CurCmd.Parameters.Add("@BoreUseType", SqlDbType.Int).Value = (int)m_BoreUseType;
                    CurCmd.Parameters.Add("@GroupID", SqlDbType.Int).Value = m_BoreGroupID;
                    object obj = CurCmd.ExecuteScalar();
                    if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                        SerialNum = (int)obj;
                    string DraftSheetName = m_CurWorkFaceInfo.WorkFaceName + "-" + SerialNum.ToString();
                    //保存钻孔草稿主体
                    string BoreIDList = string.Empty;
                    // Iterates the list keys, which are the BoreIDs, so this string equals the
                    // CurBoreIDList built below.
                    foreach (int CurBoreID in m_AllBoreInfoList.Keys)
                    {
                        int BoreID = CurBoreID;
                        BoreIDList = BoreIDList + "," + BoreID.ToString();
                    }
                    if (BoreIDList.Length > 0) BoreIDList = BoreIDList.Substring(1);

                    strQuery = "INSERT INTO " + WFPOutburstDraftSheetTableName +
                        "(DraftName,FaceID,OperationLogID,BoreUseType,BoreCount,BoreIDList,GroupID,SerialNum,SheetCount,SaveMode,OperatorID,RcdTime) "
                        + " VALUES(@DraftName,@FaceID,@WorkLogID,@BoreUseType,@BoreCount,@BoreIDList,@GroupID,@SerialNum,@SheetCount,@SaveMode,@OperatorID,GETDATE())"
                        + ";SELECT MAX(RID) FROM " + WFPOutburstDraftSheetTableName;             
                    CurCmd.CommandText = strQuery;
                    CurCmd.Parameters.Clear();
                    CurCmd.Parameters.Add("@DraftName", SqlDbType.VarChar).Value = DraftSheetName;
                    CurCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                    CurCmd.Parameters.Add("@WorkLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                    CurCmd.Parameters.Add("@BoreUseType", SqlDbType.Int).Value = (int)m_BoreUseType;
                    CurCmd.Parameters.Add("@BoreCount", SqlDbType.Int).Value = m_AllBoreInfoList.Count;
                    CurCmd.Parameters.Add("@BoreIDList", SqlDbType.VarChar).Value = BoreIDList;
                    CurCmd.Parameters.Add("@GroupID", SqlDbType.Int).Value = m_BoreGroupID;
                    CurCmd.Parameters.Add("@SerialNum", SqlDbType.Int).Value = SerialNum;
                    CurCmd.Parameters.Add("@SheetCount", SqlDbType.Int).Value = 1;
                    CurCmd.Parameters.Add("@SaveMode", SqlDbType.Int).Value = (int)DraftSheetType;
                    CurCmd.Parameters.Add("@OperatorID", SqlDbType.VarChar).Value = m_UserBaseInfo.UserLoginID;
                    obj = CurCmd.ExecuteScalar();
                    if (obj == null || string.IsNullOrEmpty(obj.ToString()))
                    {
                        CurTrans.Rollback();
                        CurConn.Close();
                        return string.Empty;
                    }
                    int DraftRID = (int)obj;  
                    //保存钻孔草图信息
                    strQuery = "INSERT INTO " + WFPBoreSheetTestTableName + "(DraftRID,FaceID,SheetType,SheetNum,CurBoreCount,CurBoreIDList,SourceSheet,InputCellList,NoInputRange,RcdTime) "
                            + " VALUES(@DraftRID,@FaceID,@SheetType,@SheetNum,@CurBoreCount,@CurBoreIDList,@SourceSheet,@InputCellList,@NoInputRange,GETDATE())";
                    CurCmd.CommandText = strQuery;
                    CurCmd.Parameters.Clear();
                    CurCmd.Parameters.Add("@DraftRID", SqlDbType.Int).Value = DraftRID;
                    CurCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                    CurCmd.Parameters.Add("@SheetType", SqlDbType.Int).Value = 1;
                    CurCmd.Parameters.Add("@SheetNum", SqlDbType.Int).Value = 0;
                    CurCmd.Parameters.Add("@CurBoreCount", SqlDbType.Int).Value = m_AllBoreInfoList.Count;
                    CurCmd.Parameters.Add("@CurBoreIDList", SqlDbType.VarChar);
                    CurCmd.Parameters.Add("@SourceSheet", SqlDbType.Image);
                    CurCmd.Parameters.Add("@InputCellList", SqlDbType.VarChar);
                    CurCmd.Parameters.Add("@NoInputRange", SqlDbType.VarChar);
                    //钻孔编码列表
                    string CurBoreIDList = string.Empty;
                    for (int i = 0; i < m_AllBoreInfoList.Count; i++)
                    {
                        int BoreID = m_AllBoreInfoList.Values[i].BoreID;
                        CurBoreIDList = CurBoreIDList + "," + BoreID.ToString();
                    }
                    if (CurBoreIDList.Length > 0) CurBoreIDList = CurBoreIDList.Substring(1);
                    //原始图片
                    byte[] SourceSheet = null;
                    // Like the final save, the draft snapshot is stored in print colors. When it
                    // cannot be serialized, the transaction is rolled back and the colors are
                    // restored before throwing.
                    ProcessGridPrintCtrl(true);
                    if (!OutburstSheetUtil.SaveFlexFileToBlod(this.InputGrid, out SourceSheet))
                    {
                        CurTrans.Rollback();
                        CurConn.Close();
                        ProcessGridPrintCtrl(false);
                        throw new Exception("将当前预测表单保存为草图失败");
                    }
                    ProcessGridPrintCtrl(false);
                    //可输入区和无效可输入区的String型 
                    string UserAndNoInputRange = OutburstSheetUtil.ConvertCellListToString(m_EditCellList);
                    string NoInputRange = OutburstSheetUtil.ConvertRangeToString(m_InvalidInputRange);
                    CurCmd.Parameters["@CurBoreIDList"].Value = CurBoreIDList;
                    CurCmd.Parameters["@SourceSheet"].Value = SourceSheet;
                    CurCmd.Parameters["@InputCellList"].Value = UserAndNoInputRange;
                    CurCmd.Parameters["@NoInputRange"].Value = NoInputRange;

                    if (CurCmd.ExecuteNonQuery() == 0)
                    {
                        CurTrans.Rollback();
                        CurConn.Close();
                        return string.Empty;
                    }
                    CurTrans.Commit();
                    CurConn.Close();
                    return DraftSheetName;
                }                
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }//SaveDraftSheetToDB

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        /// <param name="IsEdit">窗体是否处于编辑模式</param>
        /// <param name="IsLoadSheet">当前窗体是否已经初始化录入表</param>
        private void InitUIControl(bool IsEdit,bool IsLoadSheet)
        {
            // In edit mode every action except New is enabled, together with the grid. Outside
            // edit mode, drafts, prewarning and cancel are disabled, and the print and export
            // buttons follow IsLoadSheet.
            if (IsEdit)
            {
                //菜单
                tsbNew.Enabled = false;
                tsbSave.Enabled = true;
                tsbSaveAsDraft.Enabled = true;
                tsbSaveAndPrewarning.Enabled = true;
                tsbSaveSetting.Enabled = true;
                tsbCancel.Enabled = true;

                tsbPrintSet.Enabled = true;
                tsbExport.Enabled = true;
                tsbPreview.Enabled = true;
                tsbPrint.Enabled = true;
                //单元格
                InputGrid.Enabled = true;
            }
            else
            {
                //菜单
                tsbNew.Enabled = true;
                tsbSave.Enabled = true;
                tsbSaveAsDraft.Enabled = false;
                tsbSaveAndPrewarning.Enabled = false;
                tsbSaveSetting.Enabled = true;
                tsbCancel.Enabled = false;

                if (IsLoadSheet)//已经加载录入表
                {
                    tsbPrintSet.Enabled = true;
                    tsbExport.Enabled = true;
                    tsbPreview.Enabled = true;
                    tsbPrint.Enabled = true;
                }
                else//还没有加载录入表
                {
                    tsbPrintSet.Enabled = false;
                    tsbExport.Enabled = false;
                    tsbPreview.Enabled = false;
                    tsbPrint.Enabled = false;
                }
                //单元格
                InputGrid.Enabled = false;
            }
        }//InitUIControl

        /// <summary>
        /// 打印预览或打印时切换输入单元格颜色
        /// </summary>
        /// <param name="WillPrintPreview">True进行打印预览或打印,为False时切换会编辑状态</param>
        private void ProcessGridPrintCtrl(bool WillPrintPreview)
        {
            // Must be called in pairs: true before printing, exporting or snapshotting, and false
            // afterwards, so that the yellow and gray edit coloring comes back. A null invalid
            // range is left alone.
            if (WillPrintPreview)
            {
                Cell TempCell = null;
                foreach (Cell EditCell in m_EditCellList)
                {
                    TempCell = EditCell;
                    TempCell.BackColor = CPrintInputRangeColor;
                }
                if (m_InvalidInputRange != null) m_InvalidInputRange.BackColor = CPrintInputRangeColor;
            }
            else
            {
                Cell TempCell = null;
                foreach (Cell EditCell in m_EditCellList)
                {
                    TempCell = EditCell;
                    TempCell.BackColor = CEditInputRangeColor;
                }
                if (m_InvalidInputRange != null) m_InvalidInputRange.BackColor = CNoInputRangeColor;
            }
        }//ProcessGridPrintCtrl

        /// <summary>
        /// 初始化为掘进面加载录入表单(仅包含表格制式)
        /// </summary>
        /// * 变量m_Cur2DefaultValue必须在此事件之前确定
        /// <returns>成功返回True,否则返回False</returns>
        private bool LoadInputSheetTemplet()
        {
            // Requires m_CurInputValue to be set first. Loads the template, sets the indicator
            // labels and the remark, merges depth cells for 2-meter indicators, collects the
            // editable cells and writes today's date. Errors are rethrown.
            try
            {
                string ForecastTempletPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SheetTemplet", CInputSheetTempletName);
                if (!File.Exists(ForecastTempletPath)) throw new Exception("未找到掘进工作面突出预测表单模板文件,请重新安装本产品");
                if (!InputGrid.LoadFromXML(ForecastTempletPath)) throw new Exception("从掘进工作面突出预测表单模板加载到用户界面失败,请与开发商联系");
                //替换备注栏为掘进面进尺
                Cell TempCell = InputGrid.Cell(CBoreRemarkRowIdx, 3);
                TempCell.Text = m_CurInputValue.DugUseDescript;
                //替换列标签
                for (int i = 4; i <= 22; i += 2)
                {
                    TempCell = InputGrid.Cell(i, 6);
                    TempCell.Text = m_CurInputValue.FirstGuiEnName;
                    TempCell = InputGrid.Cell(i + 1, 6);
                    TempCell.Text = m_CurInputValue.SecondGuiEnName;
                }

                Range TempRange = null;
                // For a 2-meter first indicator, row 4's depth columns are merged in pairs (7 and
                // 8 through 21 and 22). That row is then copied and pasted over rows 6, 8, ..., 22
                // so that every bore's first row gets the same merges.
                if (m_CurInputValue.FirstIs2MeterValue)//1#孔K1值为2米距钻孔距离
                {
                    //重新合并2*1孔数据区单元格(CStartDepthColIdx-InputGrid.Cols-2列)
                    for (int i = CStartDepthColIdx; i < 22; i = i + 2)
                    {
                        TempRange = InputGrid.Range(CTopDepthValueRowIdx, i, CTopDepthValueRowIdx, i + 1);
                        TempRange.Merge();
                    }
                    //复制第一行
                    TempRange = InputGrid.Range(CTopDepthValueRowIdx, CStartDepthColIdx, CTopDepthValueRowIdx, InputGrid.Cols - 2);
                    TempRange.SelectCells();
                    InputGrid.Selection.CopyData();
                    for (int i = CTopDepthValueRowIdx + 2; i < 24; i = i + 2)
                    {
                        TempRange = InputGrid.Range(i, CStartDepthColIdx, i, InputGrid.Cols - 1);
                        TempRange.SelectCells();
                        InputGrid.Selection.PasteData();
                    }
                }
                // Same pairing for the second indicator, applied to row 5 and pasted over rows 7,
                // 9, ..., 23.
                if (m_CurInputValue.SecondIs2MeterValue)//2#孔S值为2米距钻孔距离
                {
                    //重新合并2*1孔数据区单元格(CStartDepthColIdx-InputGrid.Cols-2列)
                    for (int i = CStartDepthColIdx; i < 22; i = i + 2)
                    {
                        TempRange = InputGrid.Range(CTopDepthValueRowIdx + 1, i, CTopDepthValueRowIdx + 1, i + 1);
                        TempRange.Merge();
                    }
                    //复制第一行
                    TempRange = InputGrid.Range(CTopDepthValueRowIdx + 1, CStartDepthColIdx, CTopDepthValueRowIdx + 1, InputGrid.Cols - 2);
                    TempRange.SelectCells();
                    InputGrid.Selection.CopyData();
                    for (int i = CTopDepthValueRowIdx + 2; i < 24; i = i + 2)
                    {
                        TempRange = InputGrid.Range(i + 1, CStartDepthColIdx, i + 1, InputGrid.Cols - 1);
                        TempRange.SelectCells();
                        InputGrid.Selection.PasteData();
                    }
                }
                //选中打钻日期年或月所在单元格
                TempRange = InputGrid.Range(2, 12, 2, 12);
                TempRange.SelectCells();

                //确定用户编辑区单元格集合
                m_EditCellList.Clear();
                // Any cell whose template background is not white counts as editable. This runs
                // after the merges, and before LoadWorkFaceInfoToSheet removes the cells of unused
                // bore rows.
                for (int Row = 1; Row < InputGrid.Rows; Row++)
                    for (int Col = 1; Col < InputGrid.Cols; Col++)
                    {
                        Cell CurCell = InputGrid.Cell(Row, Col);
                        if (CurCell.BackColor != Color.White)
                        {                            
                            m_EditCellList.Add(CurCell);
                        }
                    }
                // Year, month and day go into cells (3, 9), (3, 12) and (3, 14). ValidateUIData,
                // the remark click and the save read the finish date back from these cells.
                TempCell = InputGrid.Cell(3, 9);
                TempCell.Text = DateTime.Now.Year.ToString();
                TempCell = InputGrid.Cell(3, 12);
                TempCell.Text = DateTime.Now.Month.ToString();
                TempCell = InputGrid.Cell(3, 14);
                TempCell.Text = DateTime.Now.Day.ToString();
                InputGrid.SelectionMode = SelectionModeEnum.FreeForm;
                InputGrid.BackColor = CPrintInputRangeColor;

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }//LoadInputSheetTemplet

        /// <summary>
        /// 将当前掘进工作面信息保存输入表单
        /// </summary>        
        /// <param name="CurWorkFaceBaseInfo">当前掘进工作面对象(从外部给入)</param>
        /// * 变量LatestWorkLogID,m_AllBoreInfoList在此之前初始化
        /// <returns>成功返回True,否则返回False</returns>
        private bool LoadWorkFaceInfoToSheet(WorkFaceBaseInfo CurWorkFaceBaseInfo)
        {
            // Requires m_AllBoreInfoList to be loaded and m_EditCellList built. Writes the face
            // name, then each bore's name, BoreQJ, BoreR in mm and depth in m into its two rows.
            // Unused slots are grayed and locked. Errors show a message and return false.
            try
            {
                //作业地点(掘进面) -- 掘进面防突报告单B4单元格
                Cell TempCell = InputGrid.Cell(3, 2);
                TempCell.Text = CurWorkFaceBaseInfo.WorkFaceName;
                for (int i = 0; i < CMaxBoreCount; i++)
                {
                    //填充钻孔信息
                    if (i < m_AllBoreInfoList.Count)
                    {
                        WorkFaceBoreInfo TempWFBoreObj = m_AllBoreInfoList.Values[i];
                        TempCell = InputGrid.Cell(4 + 2 * i, 2);
                        TempCell.Text = TempWFBoreObj.BoreName;
                        TempCell = InputGrid.Cell(4 + 2 * i + 1, 3);
                        TempCell.Text = TempWFBoreObj.BoreQJ.ToString();
                        TempCell = InputGrid.Cell(4 + 2 * i, 5);
                        TempCell.Text = TempWFBoreObj.BoreR.ToString() + "mm";
                        TempCell = InputGrid.Cell(4 + 2 * i + 1, 5);
                        TempCell.Text = TempWFBoreObj.BoreDepth.ToString() + "m";
                    }
                    else//多余的钻孔行将变色
                    {
                        // At the first unused slot, rows from there down to 23 are grayed and
                        // locked, and that block becomes m_InvalidInputRange; the loop then
                        // breaks. With 3 bores, slot 3 starts the block, so rows 10 to 23 are
                        // grayed.
                        if (m_AllBoreInfoList.Count < CMaxBoreCount)//有单元格变灰
                        {
                            Range TempRange = InputGrid.Range(4 + 2 * i, 2, 23, InputGrid.Cols - 1);
                            TempRange.BackColor = CNoInputRangeColor;
                            TempRange.Locked = true;
                            m_InvalidInputRange = TempRange;
                            // Edit cells inside the gray block are tagged "-1", and the list is
                            // rebuilt from cells with an empty tag, so those cells are no longer
                            // recolored or saved as input cells.
                            foreach (Cell TempObj in m_EditCellList)
                            {
                                Cell TempCell1 = TempObj;
                                if (TempCell1.Row >= m_InvalidInputRange.FirstRow && TempCell1.Row <= m_InvalidInputRange.LastRow && TempCell1.Col >= m_InvalidInputRange.FirstCol && TempCell1.Col <= m_InvalidInputRange.LastCol)
                                    TempCell1.Tag = "-1";

                            }//foreach
                            List<Cell> TempCellList = m_EditCellList;
                            m_EditCellList = new List<Cell>();
                            foreach (Cell TempObj in TempCellList)
                            {
                                Cell TempCell1 = TempObj;
                                if (string.IsNullOrEmpty(TempCell1.Tag.ToString()))
                                    m_EditCellList.Add(TempCell1);
                            }//foreach
                        }
                        else
                            m_InvalidInputRange = null;
                        break;
                    }
                }//for
                return true;
            }
            catch (Exception Error)
            {
                MessageBox.Show("加载掘进工作面突出预测表单模板发生错误:\n" + Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }//LoadWorkFaceInfoToSheet

        /// <summary>
        /// 填充钻孔信息并将钻孔平图和剖图嵌入用户界面
        /// </summary>
        /// <returns>是否成功</returns>
        private bool LoadBoreSketchMap()
        {
            // Uses the sizes of cells (24, 3) and (24, 11) to render the section and plan sketches
            // to temporary files, then loads them and sets them as fill images of those cells. Any
            // exception returns false.
            try
            {
                Cell LeftBoreSketchCell = InputGrid.Cell(24, 3);
                Cell RightBoreSketchCell = InputGrid.Cell(24, 11);
                string CurTempPath = AppDomain.CurrentDomain.BaseDirectory + @"Temp\";
                string LeftBoreSketchPath = CurTempPath + m_CurWorkFaceInfo.WorkFaceName + "钻孔剖面图";
                // Old files of the same face name are removed first, so a stale image is not
                // loaded if rendering writes nothing.
                if (File.Exists(LeftBoreSketchPath)) File.Delete(LeftBoreSketchPath);
                string RightBoreSketchPath = CurTempPath + m_CurWorkFaceInfo.WorkFaceName + "钻孔平面图";
                if (File.Exists(RightBoreSketchPath)) File.Delete(RightBoreSketchPath);
                //保存剖图和平图到文件
                CurBoreSketchCtrl.SaveDugFaceMapToFile(m_CurWorkFaceInfo, m_DesignTunnLayer, LeftBoreSketchCell.Bounds.Width, LeftBoreSketchCell.Bounds.Height,
                    RightBoreSketchCell.Bounds.Width, RightBoreSketchCell.Bounds.Height, LeftBoreSketchPath, RightBoreSketchPath);
                //加载剖图和平图到Grid
                System.Drawing.Image LeftImage = null;
                System.Drawing.Image RightImage = null;
                if (File.Exists(LeftBoreSketchPath)) LeftImage = System.Drawing.Image.FromFile(LeftBoreSketchPath);
                if (File.Exists(RightBoreSketchPath)) RightImage = System.Drawing.Image.FromFile(RightBoreSketchPath);
                System.Drawing.Image ExistImage = LeftImage;
                FlexCell.Image TempFlexImage = InputGrid.Images.Item(CLeftBoreSketchKey);
                // An image is added under a key only when the key is absent; later calls keep the
                // image already registered under that key.
                if (TempFlexImage == null) InputGrid.Images.Add(ExistImage, CLeftBoreSketchKey);
                LeftBoreSketchCell.Alignment = AlignmentEnum.Fill;
                LeftBoreSketchCell.SetImage(CLeftBoreSketchKey);

                ExistImage = RightImage;
                TempFlexImage = InputGrid.Images.Item(CRightBoreSketchKey);
                if (TempFlexImage == null)
                {
                    InputGrid.Images.Add(ExistImage, CRightBoreSketchKey);
                }
                RightBoreSketchCell.Alignment = AlignmentEnum.Fill;
                RightBoreSketchCell.SetImage(CRightBoreSketchKey);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }//LoadBoreSketchMap

        /// <summary>
        /// 检查表单中输入的数据
        /// </summary>        
        /// <returns>通过返回True,否则返回False;若错误,通知具体错误并返回焦点到错误控件中</returns>
        private bool ValidateUIData(bool ShowError)
        {
            // Checks the finish date, the two position cells and every bore's indicator cells,
            // stopping at the first error. The failing cell gets focus. When ShowError is set, the
            // message is shown, or the exception is logged when no message was built.
            string ErrorTip = "";
            Cell TempCell;            
            try
            {
                //验证打钻日期是否正确
                TempCell = InputGrid.Cell(3, 9);
                int CurYear = TempCell.IntegerValue;
                TempCell = InputGrid.Cell(3, 12);
                int CurMonth = TempCell.IntegerValue;
                TempCell = InputGrid.Cell(3, 14);
                int CurDay = TempCell.IntegerValue;
                DateTime CurDraftSheetDate = new DateTime();
                // The date must parse and its year must be this year or last year. In year Y, a
                // date in December of Y-1 passes, Y+1 fails, and an impossible day such as the
                // 30th of February fails to parse.
                if (!(DateTime.TryParse(CurYear.ToString() + "-" + CurMonth.ToString() + "-" + CurDay.ToString(), out CurDraftSheetDate) && CurYear <= DateTime.Now.Year && CurYear >= (DateTime.Now.Year - 1)))
                {
                    InputGrid.Cell(3, 9).SetFocus();
                    ErrorTip = "终孔时间输入错误,请重新输入";
                    throw new Exception(ErrorTip);
                }
                //验证打钻位置数据是否正确
                TempCell = InputGrid.Cell(2, 12);
                // A cell with text but an IntegerValue of 0 is treated as non-numeric, so a typed
                // 0 is rejected here as well. An empty cell is accepted.
                if (TempCell.IntegerValue == 0 && !string.IsNullOrEmpty(TempCell.Text))
                {
                    TempCell.SetFocus();
                    ErrorTip = ErrorTip + "输入的上循环进尺数字非法,请重新输入";
                    throw new Exception(ErrorTip);
                }
                TempCell = InputGrid.Cell(2, 20);
                if (TempCell.IntegerValue == 0 && !string.IsNullOrEmpty(TempCell.Text))
                {
                    TempCell.SetFocus();
                    ErrorTip = ErrorTip + "输入的本循环标记到碛头距离数字非法,请重新输入";
                    throw new Exception(ErrorTip);
                }
                //验证K1和S指标输入数据是否正确
                int StepOne = 1;
                int StepTwo = 1;
                if (m_CurInputValue.FirstIs2MeterValue) StepOne = 2;
                if (m_CurInputValue.SecondIs2MeterValue) StepTwo = 2;
                for (int i = 0; i < m_AllBoreInfoList.Count; i++)
                {
                    int DepthRow0 = 4 + i * 2;                    
                    for (int j = 7; j < InputGrid.Cols; j = j + StepOne)
                    {
                        TempCell = InputGrid.Cell(DepthRow0, j);
                        if (TempCell.DoubleValue == 0 && !string.IsNullOrEmpty(TempCell.Text))
                        {
                            WorkFaceBoreInfo TempWFBoreInfo = m_AllBoreInfoList.Values[i];
                            if (TempWFBoreInfo != null)
                                ErrorTip = ErrorTip + TempWFBoreInfo.BoreNum.ToString() + "#孔输入的" + m_CurInputValue.FirstGuiEnName + "指标值\"" + TempCell.Text + "\"数字非法,请重新输入";
                            else
                                ErrorTip = ErrorTip + "输入的" + m_CurInputValue.FirstGuiEnName + "指标值数字非法,请重新输入";
                            TempCell.SetFocus();
                            throw new Exception(ErrorTip);
                        }
                    }//for
                    for (int j = 7; j < InputGrid.Cols; j = j + StepTwo)
                    {
                        TempCell = InputGrid.Cell(DepthRow0 + 1, j);
                        if (TempCell.DoubleValue == 0 && !string.IsNullOrEmpty(TempCell.Text))
                        {
                            WorkFaceBoreInfo TempWFBoreInfo = m_AllBoreInfoList.Values[i];
                            if (TempWFBoreInfo != null)
                                ErrorTip = ErrorTip + TempWFBoreInfo.BoreNum.ToString() + "#孔输入的" + m_CurInputValue.SecondGuiEnName + "指标值\"" + TempCell.Text + "\"数字非法,请重新输入";
                            else
                                ErrorTip = ErrorTip + "输入的" + m_CurInputValue.SecondGuiEnName + "指标值数字非法,请重新输入";
                            TempCell.SetFocus();
                            throw new Exception(ErrorTip);
                        }
                    }//for                    
                }//for
                return true;
            }
            catch (Exception Error)
            {
                if (ShowError)
                {
                    if (string.IsNullOrEmpty(ErrorTip))
                    {
                        Exception Ex = Error;
                        EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Ex);
                    }
                    else
                        MessageBox.Show(ErrorTip, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }//ValidateUIData

        /// <summary>
        /// 检查并更新钻孔信息
        /// </summary>
        /// <returns>成功返回True,否则返回False</returns>
        private bool CheckAndUpdateBoreInfo()
        {
            // Rewrites each bore's name, BoreQJ, BoreR and depth cells from the current bore
            // objects over the values restored from a draft. It then re-initializes the sketch
            // control with the map's layer, or with m_DesignTunnLayer when there is no map, and
            // reloads the sketches.
            try
            {
                //更新工作面上钻孔的长度等信息
                for (int i = 0; i < m_AllBoreInfoList.Count; i++)
                {
                    WorkFaceBoreInfo TempWFBoreInfo = m_AllBoreInfoList.Values[i];                    
                    Cell TempCell = InputGrid.Cell(4 + 2 * i, 2);
                    TempCell.Text = TempWFBoreInfo.BoreName;
                    TempCell = InputGrid.Cell(4 + 2 * i + 1, 3);
                    TempCell.Text = TempWFBoreInfo.BoreQJ.ToString();
                    TempCell = InputGrid.Cell(4 + 2 * i, 5);
                    TempCell.Text = TempWFBoreInfo.BoreR.ToString() + "mm";
                    TempCell = InputGrid.Cell(4 + 2 * i + 1, 5);
                    TempCell.Text = TempWFBoreInfo.BoreDepth.ToString() + "m";
                }    
                string BoreLayerName = ZipClassName.GetLayerFullName(EnumLayerName.DesignTunnelFace, EnumGeometryType.Polygon);
                IFeatureLayer BoreMainPlanLayer = m_pMainMap != null ? MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_pMainMap, BoreLayerName) : m_DesignTunnLayer;
                //初始化钻孔剖面图和平面图
                CurBoreSketchCtrl.InitBoreSketchUIControl(m_CurWorkFaceInfo, BoreMainPlanLayer);
                return LoadBoreSketchMap();
            }
            catch (Exception)
            {
                return false;
            }
        }//CheckAndUpdateBoreInfo

        /// <summary>
        /// 提取掘进机K1和S指标输入数据情况
        /// </summary>
        /// <param name="SDepthValueList">输出S值登记表(钻孔号->深度->值)</param>
        /// <param name="K1DepthValueList">输出K1值登记表(钻孔号->深度->值)</param>
        /// <returns>成功返回True,否则返回False</returns>
        private bool GatherBoreK1AndSFromUI(out SortedList<int, SortedList<int, double>> SDepthValueList, out SortedList<int, SortedList<int, double>> K1DepthValueList)
        {
            // Fills two maps, bore ID to depth to value: the first indicator's row goes to
            // K1DepthValueList and the second row to SDepthValueList. Values with an absolute size
            // of 0.00001 or less, which includes blank cells, are dropped. Any exception returns
            // false.
            SDepthValueList = new SortedList<int, SortedList<int, double>>();
            K1DepthValueList = new SortedList<int, SortedList<int, double>>();
            try
            {
                Cell TempCell = null;
                int StepOne = 1;
                int StepTwo = 1;
                if (m_CurInputValue.FirstIs2MeterValue) StepOne = 2;
                if (m_CurInputValue.SecondIs2MeterValue) StepTwo = 2;
                for (int i = 0; i < m_AllBoreInfoList.Count; i++)
                {
                    WorkFaceBoreInfo TempBoreInfo = m_AllBoreInfoList.Values[i];
                    int DepthRow0 = i * 2 + CTopDepthValueRowIdx;
                    SortedList<int, double> K1DepthValue = new SortedList<int, double>();
                    for (int j = CStartDepthColIdx; j < InputGrid.Cols; j = j + StepOne)
                    {
                        TempCell = InputGrid.Cell(DepthRow0, j);
                        // With step 2, columns 7, 9 and 21 give depths 2, 4 and 16. In 2-meter
                        // mode every non-zero value is kept whatever the bore depth.
                        int CurDepth = ((j - CStartDepthColIdx) / StepOne + 1) * StepOne;//当前深度
                        if (m_CurInputValue.FirstIs2MeterValue)
                        {
                            double CurValue = TempCell.DoubleValue;
                            if (Math.Abs(CurValue) > 0.00001)
                                K1DepthValue.Add(CurDepth, CurValue);
                        }
                        else
                        {
                            // In 1-meter mode, depths below BoreDepth are kept as they are. A
                            // column whose depth falls between BoreDepth and BoreDepth + 1 is
                            // stored at BoreDepth rounded half up. Deeper columns are ignored.
                            if (CurDepth < TempBoreInfo.BoreDepth)
                            {
                                double CurValue = TempCell.DoubleValue;
                                if (Math.Abs(CurValue) > 0.00001)
                                    K1DepthValue.Add(CurDepth, CurValue);
                            }
                            else if (CurDepth >= TempBoreInfo.BoreDepth && CurDepth <= TempBoreInfo.BoreDepth + 1)
                            {
                                // BoreDepth 8.6: depths 1 to 8 are kept, and depth 9 lies in 8.6
                                // to 9.6, so its value is stored at 9. BoreDepth 8.4: depth 9
                                // rounds to 8, which is already present, so it is skipped.
                                CurDepth = (int)Math.Truncate(TempBoreInfo.BoreDepth + 0.5);
                                double CurValue = TempCell.DoubleValue;
                                if (Math.Abs(CurValue) > 0.00001)
                                {
                                    if (!K1DepthValue.ContainsKey(CurDepth))
                                        K1DepthValue.Add(CurDepth, CurValue);
                                }
                            }
                        }
                    }//for
                    K1DepthValueList.Add(TempBoreInfo.BoreID, K1DepthValue);

                    DepthRow0 = DepthRow0 + 1;
                    SortedList<int, double> SDepthValue = new SortedList<int, double>();
                    for (int j = CStartDepthColIdx; j < InputGrid.Cols; j = j + StepTwo)
                    {
                        TempCell = InputGrid.Cell(DepthRow0, j);
                        int CurDepth = ((j - CStartDepthColIdx) / StepTwo + 1) * StepTwo;//当前深度
                        if (m_CurInputValue.SecondIs2MeterValue)
                        {
                            double CurValue = TempCell.DoubleValue;
                            if (Math.Abs(CurValue) > 0.00001)
                                SDepthValue.Add(CurDepth, CurValue);
                        }
                        else
                        {
                            if (CurDepth < TempBoreInfo.BoreDepth)
                            {
                                double CurValue = TempCell.DoubleValue;
                                if (Math.Abs(CurValue) > 0.00001)
                                    SDepthValue.Add(CurDepth, CurValue);
                            }
                            else if (CurDepth >= TempBoreInfo.BoreDepth && CurDepth <= TempBoreInfo.BoreDepth + 1)
                            {
                                CurDepth = (int)Math.Truncate(TempBoreInfo.BoreDepth + 0.5);
                                double CurValue = TempCell.DoubleValue;
                                if (Math.Abs(CurValue) > 0.00001)
                                {
                                    if (!SDepthValue.ContainsKey(CurDepth))
                                        SDepthValue.Add(CurDepth, CurValue);
                                }
                            }
                        }
                    }//for
                    SDepthValueList.Add(TempBoreInfo.BoreID, SDepthValue);
                }//for
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }//GatherBoreK1AndSFromUI
        #endregion

        #region 界面事件

        /// <summary>
        /// Only builds a sheet when a face was preset. It checks the face's indicator setting, then
        /// loads bores, template, bore rows and sketches, enters edit mode and starts auto-save if
        /// it is enabled. The existing-sheet result is not used here, and exceptions are swallowed,
        /// leaving the form idle.
        /// </summary>
        private void frmDugFaceForecastSheet_Load(object sender, EventArgs e)
        {
            try
            {
                if (m_CurWorkFaceInfo != null)//突出预测表单加载时自动生成录入表
                {
                    WFPWorkFaceBaseInfo CurWorkFaceObj = new WFPWorkFaceBaseInfo(m_CurWorkFaceInfo.WorkFaceCode);//当前工作面
                    int CurOutberstType = CurWorkFaceObj.Get2DefaultValueSetting();
                    if (!(CurOutberstType == (int)EnumWF2DefautValue.K1Andh2 || CurOutberstType == (int)EnumWF2DefautValue.K1AndS || CurOutberstType == (int)EnumWF2DefautValue.MaxKAndh2))
                    {
                        MessageBox.Show("为该工作面选取的两个由表单输入的默认指标有误!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        m_Cur2DefaultValue = (EnumWF2DefautValue)CurOutberstType;
                        m_CurInputValue = new WFPSheetInputValue(m_Cur2DefaultValue);
                    }
                    LoadCheckExitsSheet();
                    LoadInputSheetTemplet();
                    if (!LoadWorkFaceInfoToSheet(m_CurWorkFaceInfo)) return;
                    LoadBoreSketchMap();
                    this.m_IsEditing = true;
                    InitUIControl(m_IsEditing, true);
                    //启动自动保存草稿定时器
                    if (OutburstSheetUtil.IsAutoSaveDraft)
                    {
                        this.tmrAutoSave.Interval = OutburstSheetUtil.AutoSaveDraftInternal;
                        this.tmrAutoSave.Enabled = true;
                        this.stlblAutoSaveMode.Text = "自动保存草稿:开";
                        this.stlblAutoSaveNotify.Text = "";
                    }
                    else
                    {
                        this.stlblAutoSaveMode.Text = "自动保存草稿:关";
                        this.stlblAutoSaveNotify.Text = "";
                    }
                }
                else InitUIControl(m_IsEditing, false);
            }
            catch (Exception)
            {     
            }
        }//frmDugFaceForecastSheet_Load

        /// <summary>
        /// A click on row 3, columns 2 to 5, acts as New. A click on the remark cell builds the
        /// finish date from the grid, finds the largest value of each indicator row, and opens the
        /// remark builder.
        /// </summary>
        private void InputGrid_Click(object Sender, EventArgs e)
        {
            try
            {
                //选择工作面
                Cell TempCell = InputGrid.ActiveCell;
                if (TempCell.Row == 3 && TempCell.Col >= 2 && TempCell.Col <= 5)
                {
                    tsbNew_Click(this, new EventArgs());
                }
                else if (TempCell.Row == CBoreRemarkRowIdx && TempCell.Col == CBoreRemarkColIdx)
                {
                    //获取钻孔终孔日期
                    TempCell = InputGrid.Cell(3, 9);
                    int CurYear = TempCell.IntegerValue;
                    TempCell = InputGrid.Cell(3, 12);
                    int CurMonth = TempCell.IntegerValue;
                    TempCell = InputGrid.Cell(3, 14);
                    int CurDay = TempCell.IntegerValue;
                    // The DateTime constructor throws on an impossible date; the empty catch then
                    // ends the click without opening the dialog.
                    m_BoreFinishDate = new DateTime(CurYear, CurMonth, CurDay);
                    //获取所有钻孔指标的计算最大值,供计算进度使用
                    double GuiFirstMaxValue = 0;//指标1最大值
                    double GuiSecondMaxValue = 0;//指标2最大值
                    // Scans every depth column of every bore with a step of 1, keeping each
                    // indicator's largest parsed value. The maxima start at 0, so all-negative or
                    // empty rows give 0; for example, 0.3 and 0.52 give 0.52.
                    for (int i = 0; i < m_AllBoreInfoList.Count; i++)
                    {
                        int DepthRow0 = 4 + 2 * i;
                        for (int j = 7; j < InputGrid.Cols; j++)
                        {
                            double TempGuiMaxValue = 0;
                            TempCell = InputGrid.Cell(DepthRow0, j);
                            if (double.TryParse(TempCell.Text, out TempGuiMaxValue))
                                if (TempGuiMaxValue > GuiFirstMaxValue) GuiFirstMaxValue = TempGuiMaxValue;
                            TempCell = InputGrid.Cell(DepthRow0 + 1, j);
                            if (double.TryParse(TempCell.Text, out TempGuiMaxValue))
                                if (TempGuiMaxValue > GuiSecondMaxValue) GuiSecondMaxValue = TempGuiMaxValue;
                        }
                    }
                    //初始化打钻过程描述
                    if (m_BoreDescriptInfo == null)
                    {
                        m_BoreDescriptInfo = new DugFaceBoreDescriptInfo(m_CurWorkFaceInfo, m_AllBoreInfoList, m_BoreUseType, m_BoreFinishDate
                            , GuiFirstMaxValue, GuiSecondMaxValue, m_CurInputValue);
                    }
                    else
                    {
                        m_BoreDescriptInfo.CalcFirstGuiMaxValue = GuiFirstMaxValue;
                        m_BoreDescriptInfo.CalcSecondGuiMaxValue = GuiSecondMaxValue;
                    }

                    frmBoreRemarkBuilder CurFrmObj = new frmBoreRemarkBuilder(m_BoreDescriptInfo);
                    // When the builder is cancelled, the remark cell keeps its previous text.
                    if (CurFrmObj.ShowDialog() == DialogResult.Cancel) return;
                    string BoreDescript = m_BoreDescriptInfo.BuildDescription();
                    TempCell = InputGrid.Cell(CBoreRemarkRowIdx, CBoreRemarkColIdx);
                    TempCell.Text = BoreDescript;
                }
            }
            catch (Exception)
            {
            }
        }//InputGrid_Click

        #endregion

        #region 界面菜单事件函数
        /// <summary>
        /// Lets the user pick a driving face and resets all per-sheet state. It loads bores and
        /// warns if a sheet already exists for this cycle, then rebuilds the template, bore rows
        /// and sketches, and enters edit mode. Errors return the toolbar to idle.
        /// </summary>
        private void tsbNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid click path calls this handler directly even in edit mode, so an open,
                // changed sheet must be saved or cancelled before another face can be started.
                if (m_IsEditing && m_IsUpdated) return;//不允许新建,必须保存或取消
                
                //选择要进行预测的工作面
                WorkFaceBaseInfo TempWFBaseInfo = frmWorkFaceSelector.SelectWorkFace(ZipClassName.MineCode, EnumWorkFaceType.AllDugFace, false);
                if (TempWFBaseInfo == null) return;
                m_CurWorkFaceInfo = TempWFBaseInfo;
                m_AllBoreInfoList.Clear();
                this.m_BoreDescriptInfo = null;
                m_EditCellList.Clear();
                m_InvalidInputRange = null;
                tmrAutoSave.Enabled = false;
                //检查当班日志是否存在,并加载钻孔数据
                if (LoadCheckExitsSheet())
                {
                    string strTip = "系统检查到\"" + m_CurWorkFaceInfo.WorkFaceName + "\"在本循环已经录入了突出预测表单," + "\n如果继续录入并保存,系统将会覆盖原来录入的突出预测表单." + "\n是否继续录入预测表单?";
                    if (MessageBox.Show(strTip, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                }
                //根据工作面的设置,确定需要初始化哪些指标
                WFPWorkFaceBaseInfo CurWorkFaceObj = new WFPWorkFaceBaseInfo(m_CurWorkFaceInfo.WorkFaceCode);//当前工作面
                int CurOutberstType = CurWorkFaceObj.Get2DefaultValueSetting();
                if (!(CurOutberstType == (int)EnumWF2DefautValue.K1Andh2 || CurOutberstType == (int)EnumWF2DefautValue.K1AndS || CurOutberstType == (int)EnumWF2DefautValue.MaxKAndh2))
                {
                    MessageBox.Show("为该工作面选取的两个由表单输入的默认指标有误!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    m_Cur2DefaultValue = (EnumWF2DefautValue)CurOutberstType;
                    m_CurInputValue = new WFPSheetInputValue(m_Cur2DefaultValue);
                }
                    //初始化录入表
                    if (!LoadInputSheetTemplet()) return;
                    //填充工作面数据                
                if (!LoadWorkFaceInfoToSheet(m_CurWorkFaceInfo)) return;
                //初始化钻孔剖面图和平面图
                string BoreLayerName = ZipClassName.GetLayerFullName(EnumLayerName.DesignTunnelFace, EnumGeometryType.Polygon);
                IFeatureLayer BoreMainPlanLayer = m_pMainMap != null ? MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_pMainMap, BoreLayerName) : m_DesignTunnLayer;
                //初始化钻孔剖面图和平面图
                CurBoreSketchCtrl.InitBoreSketchUIControl(m_CurWorkFaceInfo, BoreMainPlanLayer);
                LoadBoreSketchMap();
                //修改用户界面的状态
                this.m_IsEditing = true;
                this.m_IsUpdated = true;
                //启动自动保存草稿定时器
                InitUIControl(m_IsEditing, true);
                if (OutburstSheetUtil.IsAutoSaveDraft)
                {
                    this.tmrAutoSave.Interval = OutburstSheetUtil.AutoSaveDraftInternal;
                    this.tmrAutoSave.Enabled = true;
                    this.stlblAutoSaveMode.Text = "自动保存草稿:开";
                    this.stlblAutoSaveNotify.Text = "";
                }
                else
                {
                    this.stlblAutoSaveMode.Text = "自动保存草稿:关";
                    this.stlblAutoSaveNotify.Text = "";
                }
            }
            catch (Exception Error)
            {
                m_IsEditing = false;
                InitUIControl(m_IsEditing, false);
                MessageBox.Show("在新建突出预测表单过程中发生错误:\n" + Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }//tsbNew_Click

        /// <summary>
        /// Opens a draft chosen in a dialog limited to driving and area driving faces. The dialog
        /// supplies the draft ID, face, log, use type, group and bore IDs that LoadCheckExitsSheet
        /// would otherwise compute.
        /// </summary>
        private void tsbOpenFromDraft_Click(object sender, EventArgs e)
        {
            try
            {
                List<EnumWorkFaceType> FilterType = new List<EnumWorkFaceType>();
                FilterType.Add(EnumWorkFaceType.DugFace);
                FilterType.Add(EnumWorkFaceType.AreaDugFace);

                frmOpenDraftSheet CurFrmObj = new frmOpenDraftSheet(FilterType);
                if (CurFrmObj.ShowDialog() == DialogResult.Cancel) return;

                //初始化相关信息
                m_AllBoreInfoList.Clear();
                this.m_BoreDescriptInfo = null;
                m_EditCellList.Clear();
                m_InvalidInputRange = null;
                tmrAutoSave.Enabled = false;

                int DraftSheetID = CurFrmObj.SelectDraftID;
                m_CurWorkFaceInfo = CurFrmObj.SelectWorkFaceInfo;
                m_LatestWorkLogID = CurFrmObj.LatestWorkLogID;
                m_BoreUseType = CurFrmObj.BoreUseType;
                m_BoreGroupID = CurFrmObj.BoreGroupID;
                //根据工作面的设置,确定需要初始化哪些指标
                WFPWorkFaceBaseInfo CurWorkFaceObj = new WFPWorkFaceBaseInfo(m_CurWorkFaceInfo.WorkFaceCode);//当前工作面
                int CurOutberstType = CurWorkFaceObj.Get2DefaultValueSetting();
                if (!(CurOutberstType == (int)EnumWF2DefautValue.K1Andh2 || CurOutberstType == (int)EnumWF2DefautValue.K1AndS || CurOutberstType == (int)EnumWF2DefautValue.MaxKAndh2))
                {
                    MessageBox.Show("为该工作面选取的两个由表单输入的默认指标有误!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    m_Cur2DefaultValue = (EnumWF2DefautValue)CurOutberstType;
                    m_CurInputValue = new WFPSheetInputValue(m_Cur2DefaultValue);
                }

                foreach (int BoreID in CurFrmObj.AllValidBoreIDList)
                {
                    WorkFaceBoreInfo TempWFBoreInfo = new WorkFaceBoreInfo(BoreID);
                    if (TempWFBoreInfo.BoreID == -1) continue;
                    m_AllBoreInfoList.Add(TempWFBoreInfo.BoreID, TempWFBoreInfo);
                }

                // The grid and the edit and invalid lists must be restored before entering edit
                // mode, because the recoloring and the bore cell refresh below work on them.
                if (!LoadDraftSheetFromDB(DraftSheetID)) throw new Exception("从服务器上加载突出预测表单草稿失败");
                this.m_IsEditing = true;
                this.m_IsUpdated = true;
                this.InitUIControl(m_IsEditing, true);
                // Drafts are stored in print colors, so this call repaints the edit cells yellow
                // and the unused rows gray.
                this.ProcessGridPrintCtrl(false);
                
                CheckAndUpdateBoreInfo();

                //启动自动保存草稿定时器
                if (OutburstSheetUtil.IsAutoSaveDraft)
                {
                    this.tmrAutoSave.Interval = OutburstSheetUtil.AutoSaveDraftInternal;
                    this.tmrAutoSave.Enabled = true;
                    this.stlblAutoSaveMode.Text = "自动保存草稿:开";
                    this.stlblAutoSaveNotify.Text = "";
                }
                else
                {
                    this.stlblAutoSaveMode.Text = "自动保存草稿:关";
                    this.stlblAutoSaveNotify.Text = "";
                }
            }
            catch (Exception Error)
            {
                MessageBox.Show("打开工作面突出预测表单草稿失败:" + Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }//tsbOpenFromDraft_Click

        /// <summary>
        /// Order matters: validate, read cycle and date, gather values, save the general record
        /// (which yields the RIDs), save indicator values, request prewarning for outburst faces,
        /// leave edit mode, and delete the drafts for the key. The two saves commit separately.
        /// </summary>
        private void tsbSaveAndPrewarning_Click(object sender, EventArgs e)
        {
            try
            {
                //验证输入数据
                if (!ValidateUIData(true)) return;

                //获取打钻周期
                Cell TempCell = InputGrid.Cell(2, 5);
                string CycNumber = TempCell.Text;
                //获取钻孔终孔日期
                TempCell = InputGrid.Cell(3, 9);
                int CurYear = TempCell.IntegerValue;
                TempCell = InputGrid.Cell(3, 12);
                int CurMonth = TempCell.IntegerValue;
                TempCell = InputGrid.Cell(3, 14);
                int CurDay = TempCell.IntegerValue;
                // ValidateUIData has already parsed this date, so the constructor here gets a
                // valid day.
                m_BoreFinishDate = new DateTime(CurYear, CurMonth, CurDay);
                //提取S－K1值
                SortedList<int, SortedList<int, double>> SDepthValueList = new SortedList<int, SortedList<int, double>>();
                SortedList<int, SortedList<int, double>> K1DepthValueList = new SortedList<int, SortedList<int, double>>();
                if (!GatherBoreK1AndSFromUI(out SDepthValueList, out K1DepthValueList))
                {
                    throw new Exception("从输入界面提取" + m_CurInputValue.FirstGuiEnName + "和" + m_CurInputValue.SecondGuiEnName + "值发生错误,请检查输入值是否为数字");
                }
                //保存突出预测表单输入情况
                int NewGeneralRid = -1;
                int DeleteGeneralRid = -1;
                if (!SaveForecastGeneralInfo(m_UserBaseInfo.UserName, CycNumber,out NewGeneralRid,out DeleteGeneralRid)) throw new Exception("保存掘进面突出预测表单失败");
                //保存突出预测表单物理指标值
                if (!SaveForecastGuiValues(NewGeneralRid,DeleteGeneralRid,SDepthValueList, K1DepthValueList, m_BoreFinishDate, m_UserBaseInfo.UserName)) throw new Exception("从掘进面预测表提取预警数据失败");                
                
                //调用掘进工作面预警
                bool WillAdvance = m_CurWorkFaceInfo.IsOutburstFace;
                // Prewarning is requested only when the face is flagged IsOutburstFace;
                // RequestPrewarning logs its own errors.
                if (WillAdvance)
                    RequestPrewarning();

                // Clearing m_IsUpdated signals success to tsbExit, which stays open while it
                // remains set.
                this.m_IsUpdated = false;
                this.m_IsEditing = false;
                InitUIControl(m_IsEditing, true);
                // All drafts for this face, log, use type and group are removed once the final
                // sheet is stored.
                OutburstSheetUtil.DeleteAllDraftSheetFromDB(m_CurWorkFaceInfo.WorkFaceCode, m_LatestWorkLogID, m_BoreUseType, m_BoreGroupID);
                if (tmrAutoSave.Enabled)
                {
                    stlblAutoSaveNotify.Text = "当前工作面突出预测表单保存成功,系统已经删除在此期间保存的所有草稿.";
                    tmrAutoSave.Stop();
                }
                else stlblAutoSaveNotify.Text = "";

            }
            catch (Exception Error)
            {
                MessageBox.Show("在保存掘进面突出预测表单过程中发生错误:" + Error.Message + ",请重试,如果仍然不成功,请与开发商联系.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }//tsbSaveAndPrewarning_Click

        /// <summary>
        /// Saves a manual draft and shows its generated name. A running timer is restarted so that
        /// the next auto-save comes a full interval later.
        /// </summary>
        private void tsbSaveAsDraft_Click(object sender, EventArgs e)
        {
            try
            {                
                string DraftName = SaveDraftSheetToDB(EnumOutburstDraftSheetType.ManSaveDraft);
                if (string.IsNullOrEmpty(DraftName)) throw new Exception("将当前工作面突出预测表单保存为草稿失败");
                MessageBox.Show("将当前工作面突出预测表单保存为草稿成功,名称为\"" + DraftName + "\"\n下次进入系统后你可以继续录入当前工作面的突出预测表单.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                //如果开启自动保存功能,重启定时器
                if (tmrAutoSave.Enabled)
                {
                    tmrAutoSave.Stop();
                    tmrAutoSave.Start();
                }
            }
            catch (Exception Error)
            {
                string strTip = "在保存采煤面突出预测表单过程中发生错误:" + Error.Message + ",请重试或与开发商联系";
                MessageBox.Show(strTip, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }//tsbSaveAsDraft_Click

        /// <summary>
        /// After the settings dialog is confirmed, the timer is changed only while a sheet is being
        /// edited; the interval is set before Start so that the new value applies.
        /// </summary>
        private void tsbSaveSetting_Click(object sender, EventArgs e)
        {
            frmDraftSheetSetting frmObj = new frmDraftSheetSetting();
            if (frmObj.ShowDialog() == DialogResult.OK)
            {
                if (m_IsEditing)
                {
                    if (OutburstSheetUtil.IsAutoSaveDraft)
                    {
                        this.tmrAutoSave.Interval = OutburstSheetUtil.AutoSaveDraftInternal;
                        this.tmrAutoSave.Start();
                        this.stlblAutoSaveMode.Text = "自动保存草稿:开";
                        this.stlblAutoSaveNotify.Text = "";
                    }
                    else
                    {
                        this.tmrAutoSave.Stop();
                        this.stlblAutoSaveMode.Text = "自动保存草稿:关";
                        this.stlblAutoSaveNotify.Text = "";
                    }
                }
            }
        }//tsbSaveSetting_Click

        /// <summary>
        /// Asks first, with No as the default. It then stops the timer, clears the face and remark
        /// info, shrinks the grid back to a blank 2 by 2, and returns to idle. Bore and cell lists
        /// are reset later by New or Open.
        /// </summary>
        private void tsbCancel_Click(object sender, EventArgs e)
        {
            string strTip = "当前工作面突出预测表单修改,如果取消将丢失所有数据,是否取消?";
            if (MessageBox.Show(strTip, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
            try
            {
                tmrAutoSave.Enabled = false;
                m_CurWorkFaceInfo = null;
                this.m_BoreDescriptInfo = null;
                InputGrid.Rows = 2;
                InputGrid.Cols = 2;
                InputGrid.Enabled = false;
                InputGrid.Row(1).Height = 20;
                InputGrid.Cell(1, 1).Text = "";
                InputGrid.Cell(1, 0).Text = "";
                m_IsEditing = false;
                m_IsUpdated = false;
                InitUIControl(m_IsEditing, false);
            }
            catch (Exception)
            {
            }
        }//tsbCancel_Click

        private void tsbPrintSet_Click(object sender, EventArgs e)
        {
            try
            {
                InputGrid.ShowPageSetupDialog();
            }
            catch (Exception)
            {
            }
        }//tsbPrintSet_Click

        /// <summary>
        /// Input cells print white between the two color calls; the same wrapping is used by
        /// preview and export.
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessGridPrintCtrl(true);
                InputGrid.Print();
                ProcessGridPrintCtrl(false);
            }
            catch (Exception)
            {
            }
        }//tsbPrint_Click

        private void tsbPreview_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessGridPrintCtrl(true);
                InputGrid.PrintPreview();
                ProcessGridPrintCtrl(false);
            }
            catch (Exception)
            {
            }
        }//tsbPreview_Click

        /// <summary>
        /// The first filter writes Excel through ExportToExcel, and the second writes PDF; the
        /// default file name is the form title.
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog SaveFileDlg = new SaveFileDialog();
                SaveFileDlg.CheckFileExists = false;
                SaveFileDlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
                SaveFileDlg.Filter = "Excel文件(*.xls)|*.xls|Adobe PDF文件(*.pdf)|*.pdf";
                SaveFileDlg.FilterIndex = 1;
                SaveFileDlg.FileName = this.Text;
                SaveFileDlg.Title = "导出" + this.Text;
                if (SaveFileDlg.ShowDialog() != DialogResult.OK) return;
                ProcessGridPrintCtrl(true);
                if (SaveFileDlg.FilterIndex == 1)
                    InputGrid.ExportToExcel(SaveFileDlg.FileName, true, true);
                else
                    InputGrid.ExportToPDF(SaveFileDlg.FileName);
                ProcessGridPrintCtrl(false);
            }
            catch (Exception)
            {
            }
        }//tsbExport_Click

        /// <summary>
        /// With unsaved changes, Yes runs the full save and closes only if it clears m_IsUpdated,
        /// No closes without saving, and Cancel, the default, keeps the form open.
        /// </summary>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            if (m_IsEditing && m_IsUpdated)
            {
                string strTip = "掘进面" + m_CurWorkFaceInfo.WorkFaceName + "的突出预测表单数据已经修改,是否保存?";
                DialogResult TempResult = MessageBox.Show(strTip, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                if (TempResult == DialogResult.Yes)
                {
                    tsbSaveAndPrewarning_Click(this, new EventArgs());
                    if (m_IsUpdated) return;
                }
                else if (TempResult == DialogResult.Cancel)
                    return;
            }
            this.Close();
        }//tsbExit_Click

        /// <summary>
        /// The timer is disabled while the draft is written and enabled again afterwards, so the
        /// next interval starts after the save finishes. Both success and failure are shown in the
        /// status bar instead of a dialog.
        /// </summary>
        private void tmrAutoSave_Tick(object sender, EventArgs e)
        {
            try
            {
                this.tmrAutoSave.Enabled = false;
                string DraftName = SaveDraftSheetToDB(EnumOutburstDraftSheetType.AutoSaveDraft);
                if (string.IsNullOrEmpty(DraftName)) throw new Exception("将突出预测表单保存为草稿失败");
                string StatusMessage = DateTime.Now.ToString("HH:mm:ss") + " 将突出预测表单保存为草稿成功,名称为\"" + DraftName + "\",下次进入系统后你可以继续录入当前工作面的突出预测表单.";
                stlblAutoSaveNotify.Text = StatusMessage;
                this.tmrAutoSave.Enabled = true;
            }
            catch (Exception Error)
            {
                string ErrorTip = DateTime.Now.ToString("HH:mm:ss") + " 在保存采煤面突出预测表单过程中发生错误:" + Error.Message + ",请重试或与开发商联系";
                stlblAutoSaveNotify.Text = ErrorTip;
                this.tmrAutoSave.Enabled = true;
            }
        }//tmrAutoSave_Tick       

        #endregion
        //请求预警
        private void RequestPrewarning()
        {
            // Looks up a public AdvanceWorkFace method on the owner by reflection and calls it by
            // parameter count. Three parameters get the face, Assign and false; two get the face
            // and Assign; one gets the face code. Any exception, including the owner having no
            // such method, is logged rather than shown.
            try
            {
                Form ParentForm = Owner;
                if (ParentForm != null)
                {
                    System.Type FormType = ParentForm.GetType();
                    System.Reflection.MethodInfo CurMethod = FormType.GetMethod("AdvanceWorkFace");
                    if (CurMethod != null)
                    {
                        System.Reflection.ParameterInfo[] ParamList = CurMethod.GetParameters();
                        int ParamCount = ParamList.Length;
                        if (ParamCount == 3)
                        {
                            CurMethod.Invoke(ParentForm, new object[] { m_CurWorkFaceInfo, EnumWorkFaceAdvanceType.Assign, false });
                        }
                        if (ParamCount == 2)
                        {
                            CurMethod.Invoke(ParentForm, new object[] { m_CurWorkFaceInfo, EnumWorkFaceAdvanceType.Assign });
                        }
                        else if (ParamCount == 1)
                        {
                            CurMethod.Invoke(ParentForm, new object[] { m_CurWorkFaceInfo.WorkFaceCode });
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(Ex);
            }
        }//RequestPrewarning
    }
}
