/*
 * Drives a form for entering the drill holes of one hole group at a mining work face. The user
 * opens a face, chooses to start a new group or append to the latest one, types one hole per grid
 * row, and saves. tsbOpen_Click sets the face, group number, use type and latest log id, then
 * LoadGroupBoreInfoToSheet loads an XML sheet template, writes saved holes into rows from
 * CStartBoreRowIdx and fills the side panels. Saved holes live in m_ExistsBoreInfoList and
 * validated but unsaved changes in m_UpdateBoreInfoList, both keyed by hole number, and
 * GetCurrentBoreInfoList merges them for the sketch control. Row and cell leave events, the
 * context menu and Save all pass rows through ValidateOneBoreRow before queuing them, and
 * SaveUpdatedBoreInfo writes the queue to the database and rebuilds the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.KJASystemInfo;

using ESRI.ArcGIS.Carto;
namespace IXVOTEC.MSRP.WFPClient
{
    public partial class frmBoreInfoSheet : Form
    {
        #region  #private const -- 渲染窗口使用的常量

        /// <summary>
        /// Template file name looked up in the SheetTemplet folder for every face type other than
        /// CoalWorkFace; LoadInputSheetTemplet compares the full path, ignoring case, with the
        /// grid's current file so the same template is not reloaded.
        /// </summary>
        private const string CDugFaceSheetName = "掘进面钻孔参数表.xml";                            /*掘进工作面参数表单模板文件名*/ 
        /// <summary>
        /// Template chosen by LoadGroupBoreInfoToSheet only when the work face type is
        /// CoalWorkFace.
        /// </summary>
        private const string CCoalFaceSheetName = "采煤面钻孔参数表.xml";                         /*采煤工作面参数表单模板文件名*/ 
        /// <summary>
        /// Two-digit-year format used when saved construction dates are written back into column
        /// CWorkDateColIdx; ValidateOneBoreRow and InputGrid_LeaveCell later read that text back
        /// with DateTime.TryParse under the current culture.
        /// </summary>
        private const string CSheetInputDateFormat = "yy/MM/dd";									/*施工时间默认格式*/
        /// <summary>
        /// Four-digit-year format for the group start and end date boxes and for the record-time
        /// and input-date output columns.
        /// </summary>
        private const string CSheetDisplayDateForamt = "yyyy-MM-dd";                                /*施工时间转显示样式格式*/ 

        /// <summary>
        /// Grid rows 0 to 3 belong to the template heading, so the n-th hole of the group (counting
        /// from 0) sits at row 4 + n. Setting InputGrid.Rows to this value empties the data area,
        /// and the first coal-face hole is recognised by this row index.
        /// </summary>
        private const int CStartBoreRowIdx = 4;                                                     /*'数据输入行*/ 
        
        #region  #private const -- 掘进工作面钻孔输入表单列序号枚举

        /// <summary>
        /// Columns from 11 on are locked output cells: 11 use type, 12 hole number, 13 group
        /// number, 14 record or input date. Column 12 is where ValidateOneBoreRow, the context menu
        /// and Delete read the hole number that keys both lists.
        /// </summary>
        private const int CDugFaceStartNoInputColIdx = 11;
        /// <summary>
        /// Editable columns run from 1 to 10 for both face types; CWorkDateColIdx + 9 is used
        /// throughout as the last editable column, which is 10.
        /// </summary>
        private const int CWorkDateColIdx = 1;                                                /*施工日期列序号*/ 
        private const int CWorkClassColIdx = 2;                                                   /*施工班次列序号*/ 
        private const int CBoreNameColIdx = 3;                                                    /*钻孔编号列序号*/ 
        private const int CBoreRColIdx = 4;                                                       /*钻孔孔径列序号*/ 
        private const int CBoreDepthColIdx = 5;                                                   /*钻孔孔深列序号*/ 
        private const int CBoreObliquityColIdx = 6;                                               /*钻孔倾角列序号*/ 
        private const int CDugIncludedAngleColIdx = 7;                                            /*钻孔与掘进头夹角列序号*/ 
        private const int CDugDistToCenterColIdx = 8;                                             /*钻孔与掘进头中腰线距离列号*/ 
        private const int CDugDistToFloorColIdx = 9;                                              /*钻孔与掘进头顶/底板距离列序号*/ 
        private const int CDugDistToViewPoint = 10;                                               /*钻孔与掘进后视列序号*/ 

        #endregion

        #region  #private const -- 采煤工作面钻孔输入表单列序号枚举

        /// <summary>
        /// Coal faces share columns 1 to 6 with the other face types and use 7 to 10 for the
        /// distances below; output columns also begin at 11, which is why LoadExistBoreInfoToSheet
        /// can write them with CCoalFaceStartNoInputColIdx for both face types.
        /// </summary>
        private const int CCoalFaceStartNoInputColIdx = 11;
        private const int CCoalDistToFloorColIdx = 7;                                             /*钻孔与底板距离列序号*/ 
        /// <summary>
        /// Columns 8, 9 and 10 are alternatives: a coal hole is placed by spacing from the previous
        /// hole, by distance to the machine tunnel (direction 0) or by distance to the air tunnel
        /// (direction 1), and ValidateOneBoreRow allows at most one of them per row.
        /// </summary>
        private const int CCoalDistSpaceColIdx = 8;                                               /*钻孔与顺槽间距列序号*/ 
        private const int CCoalDistToMTunnColIdx = 9;                                             /*钻孔与机巷间距列序号*/ 
        private const int CCoalDistToWTunnColIdx = 10;                                            /*钻孔与风巷间距列号*/ 


        #endregion

        #endregion

        #region  #private field -- 私有字段

        private IMap m_pMainMap = null;                                                            /* 主地图文档对象*/ 
        /// <summary>
        /// Stored by the constructor; notification of the parent goes through Owner instead, in
        /// RequestWorkFaceStatusUpdate.
        /// </summary>
        private Form m_ParentForm = null;                                                          /*父窗体引用对象*/ 
        /// <summary>
        /// Stamped as OperatorID on each new hole built by ValidateOneBoreRow.
        /// </summary>
        private string m_UserLoginID = string.Empty;                                               /*用户ID*/ 
        /// <summary>
        /// Null until tsbOpen_Click succeeds; InputGrid_LeaveCell and InitSheetBaseInfo return
        /// early while it is null, and most other methods dereference it.
        /// </summary>
        private WorkFaceBaseInfo m_CurWorkFaceInfo = null;                                         /* 工作面信息*/                                                                                        
        /// <summary>
        /// Log id from GetLatestWorkLogID of the opened face; it selects the log shown in the face
        /// panel, is stamped on each new hole and is passed to GetExistsBoreInfoList when
        /// appending.
        /// </summary>
        private int m_LatelyWorkLogID = -1;                                                        /* 最近一次作业日志ID*/ 
        /// <summary>
        /// True for a new group, false when appending; only when appending are saved holes loaded
        /// into the grid and protected from deletion.
        /// </summary>
        private bool m_IsNewGroup = true;                                                          /* 标记钻孔组是新建还是追加钻孔*/ 
        /// <summary>
        /// Decides the title suffix, the use-type panel text and the text written into column 11 of
        /// every input row.
        /// </summary>
        private EnumBoreUseType m_CurBoreUseType;                                                  /* 钻孔组使用类型*/ 
        /// <summary>
        /// Written into column 13 of every row and into GroupNum of each new hole; tsbOpen_Click
        /// sets it from its default of 1 or from GetBoreGroupID.
        /// </summary>
        private int m_BoreGroupNum = 1;                                                            /* 钻孔组ID*/ 
        /// <summary>
        /// Holes already in the database, keyed by hole number. ValidateOneBoreRow edits these
        /// objects in place when a row changes, SaveUpdatedBoreInfo adds newly saved holes here,
        /// and Cancel replaces the list with an empty one.
        /// </summary>
        private SortedList<int,WorkFaceBoreInfo> m_ExistsBoreInfoList = new SortedList<int, WorkFaceBoreInfo>();               /* 已经存在的钻孔列表*/ 
        /// <summary>
        /// Pending changes keyed by hole number, each paired with Add or Modify. A non-empty list
        /// makes FormClosing ask to save, and ctmDeleteBore_Click renumbers keys above a removed
        /// entry.
        /// </summary>
        private SortedList<int, KeyValuePair<EnumBoreUpdateType,WorkFaceBoreInfo>> m_UpdateBoreInfoList = new SortedList<int, KeyValuePair<EnumBoreUpdateType,WorkFaceBoreInfo>>();      /* 需要更新的钻孔列表*/                                                      
        /// <summary>
        /// Class id to class name map for the face type, filled by InitSheetBaseInfo;
        /// LoadWorkFaceAndGroupInfoToUI indexes it, so it must be loaded before the panels are
        /// filled.
        /// </summary>
        private SortedList<int,string> m_WorkClassNameList = null;                                /* 工作班次名称字典列表*/ 
        /// <summary>
        /// Lower bound for dates typed in the date column, checked by InputGrid_LeaveCell;
        /// LoadGroupBoreInfoToSheet sets it through its out parameter, which tsbOpen_Click passes
        /// as this very field.
        /// </summary>
        private DateTime m_LastLatelyWorkDate;                                                     /*上组钻孔最迟施工日期*/ 
        private SortedList<string,UserBaseInfo> m_UserInfoList = new SortedList<string, UserBaseInfo>();                   /* 用户信息列表*/ 
        /// <summary>
        /// Handed to the sketch control together with the opened face in tsbOpen_Click.
        /// </summary>
        private IFeatureLayer m_pDesignTunFeatureLayer = null;                                    /*巷道设计图层*/ 
        
        #endregion

        #region  #constructor -- 构造函数

        /// <summary>
        /// Only stores references; no template, face or hole is loaded until the user presses Open.
        /// </summary>
        public frmBoreInfoSheet(Form ParentForm, IMap pMainMap,string UserLoginID,IFeatureLayer pDesignTunFeatureLayer)
        {
            InitializeComponent();         
            m_ParentForm = ParentForm;
            m_pMainMap = pMainMap;
            m_UserLoginID = UserLoginID;
            m_pDesignTunFeatureLayer = pDesignTunFeatureLayer;
        }
        #endregion

        #region    #method private --  窗口的相关操作

        private void frmBoreInfoSheet_Load(object sender, EventArgs e)
        {
            // Sets the idle toolbar state and moves the coal-face panel into place; no data is
            // loaded here.
            InitUICtrlStatus();
        }
        private void frmBoreInfoSheet_FormClosing(object sender, FormClosingEventArgs e)
        {            
            // Asks whether to save only when a template has been loaded and changes are pending;
            // otherwise the form closes at once. Any exception in this handler is swallowed and
            // the close then proceeds.
            try
            {
                if (string.IsNullOrEmpty(InputGrid.Filename)) return;         
                if (m_UpdateBoreInfoList == null || m_UpdateBoreInfoList.Count == 0) return;
                string Msg = "工作面本循环钻孔参数已经修改,是否保存?";
                DialogResult Result = MessageBox.Show(Msg, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // No closes without saving, Cancel keeps the form open, and Yes runs the same code
                // as the Save button.
                if (Result == DialogResult.No) e.Cancel = false; 
                else if (Result == DialogResult.Cancel) e.Cancel = true;
                else
                {
                    tsbSave_Click(this, new EventArgs());
                    // SaveUpdatedBoreInfo clears the queue only after every write succeeds, and a
                    // row that fails validation stops Save before that, so a count above zero here
                    // means the save did not finish and the form stays open.
                    e.Cancel = m_UpdateBoreInfoList.Count > 0;
                }
            }
            catch(Exception) { }
        }
        #endregion

        #region   #method private -- 业务方法和表单UI更新方法

        private SortedList<int, WorkFaceBoreInfo> GetCurrentBoreInfoList()
        {
            // Builds a fresh list from the saved holes and then overlays pending entries by hole
            // number, the pending entry winning on a clash. Example: saved {1, 2} and pending {2
            // Modify, 3 Add} give {1, pending 2, 3}. The sketch control is always redrawn from
            // this merged view.
            SortedList<int, WorkFaceBoreInfo> pList = new SortedList<int, WorkFaceBoreInfo>();
            IEnumerator<KeyValuePair<int, WorkFaceBoreInfo>> pIter1 = m_ExistsBoreInfoList.GetEnumerator();
            while (pIter1.MoveNext())
            {
                pList.Add(pIter1.Current.Key, pIter1.Current.Value);
            }
            
            IEnumerator<KeyValuePair<int, KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>>> pIter2 = m_UpdateBoreInfoList.GetEnumerator();
            while (pIter2.MoveNext())
            {
                if (pList.ContainsKey(pIter2.Current.Key)) pList[pIter2.Current.Key] = pIter2.Current.Value.Value;
                else pList.Add(pIter2.Current.Key, pIter2.Current.Value.Value);
            }
            return pList; 
           
        }
        /// <summary>
        /// 初始化用户界面状态
        /// </summary>
        private void InitUICtrlStatus()
        {            
            try
            {
                this.SuspendLayout();

                // Before a face is opened only Open is usable, so no button or menu item that
                // reads m_CurWorkFaceInfo can run.
                tsbOpen.Enabled = true;
                tsbSave.Enabled = false;
                tsbCancel.Enabled = false;
                tsbPrintSet.Enabled = false;
                tsbPrint.Enabled = false;
                tsbPreview.Enabled = false;
                tsbExport.Enabled = false;
                ctmAddBore.Enabled = false;
                ctmDeleteBore.Enabled = false;

                // InitializeComponent places the coal-face table inside grpBoreInfo; moving it
                // into grpWorkFaceInfo, hidden and docked to the top, lets
                // LoadWorkFaceAndGroupInfoToUI switch between it and tlpDugFaceInfo in the same
                // box by Visible alone.
                grpWorkFaceInfo.Controls.Add(tlpCoalFaceInfo);
                tlpCoalFaceInfo.Visible = false;
                tlpCoalFaceInfo.Dock = DockStyle.Top;
                this.ResumeLayout();

            }
            catch (Exception)
            {
                // Layout is resumed here too so an exception above does not leave the form with
                // layout suspended.
                this.ResumeLayout();
            }
           
        }

        /// <summary>
        /// 根据是否已经加载到钻孔信息更新用户界面状态
        /// </summary>
        /// <param name="CanSave"></param>
        private void UpdateUICtrlStatus(bool CanSave )
        {
            this.SuspendLayout();
            try
            {
                // After a face loads, Open stays disabled until Cancel, which is what keeps the
                // two hole lists from carrying over to another face. Delete stays off here because
                // ctStripBore_Opening decides it for each row when the menu opens.
                if (CanSave)
                {
                    tsbOpen.Enabled = false;
                    tsbSave.Enabled = true;
                    tsbCancel.Enabled = true;
                    tsbPrintSet.Enabled = true;
                    tsbPrint.Enabled = true;
                    tsbPreview.Enabled = true;
                    tsbExport.Enabled = true;
                    ctmAddBore.Enabled = true;
                    ctmDeleteBore.Enabled = false;
                }
                else
                {
                    // Idle state, matching InitUICtrlStatus; used by Cancel.
                    tsbOpen.Enabled = true;
                    tsbSave.Enabled = false;
                    tsbCancel.Enabled = false;
                    tsbPrintSet.Enabled = false;
                    tsbPrint.Enabled = false;
                    tsbPreview.Enabled = false;
                    tsbExport.Enabled = false;
                    ctmAddBore.Enabled = false;
                    ctmDeleteBore.Enabled = false;
                }
                this.ResumeLayout();
            }
            catch (Exception)
            {
                this.ResumeLayout();
            }          
        }
        /// <summary>
        /// 加载钻孔参数表单模板到输入表单上
        /// </summary>
        /// <param name="WorkFaceBoreSheetName"></param>
        private bool LoadInputSheetTemplet(string WorkFaceBoreSheetName)
        {            
            // Returns false instead of throwing when the file is missing or cannot be loaded.
            try
            {
                //加载模板文件路径(在BIN\SheetTemplet文件夹下)
                string SheetPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SheetTemplet", WorkFaceBoreSheetName);
                // A missing file raises an exception that the catch below turns into false.
                if (System.IO.File.Exists(SheetPath) == false) throw new Exception("未找到工作面突出预测效检钻孔参数表单模板文件,请重新安装本产品");

                //仅当前载入的表单模板文件名与目标文件不同时才应该加载
                if (SheetPath.ToUpper() != InputGrid.Filename.ToUpper())
                {
                    // Loading replaces the grid's columns, heading and formats with those from the
                    // XML file.
                    if (InputGrid.LoadFromXML(SheetPath) == false) throw new Exception("将工作面突出预测效检钻孔参数表单模板加载到用户界面失败,请与开发商联系");
                }
                // Truncating to the heading rows drops every data row left from an earlier load,
                // whether or not the template was reloaded.
                InputGrid.Rows = CStartBoreRowIdx;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 初始化钻孔详细信息表单基本信息
        /// </summary>
        private void InitSheetBaseInfo()
        {
            try
            {
                // Without an opened face there is nothing to title, and the class list stays as it
                // was.
                if (m_CurWorkFaceInfo == null) return;

                //加载表单标题
                string Title = string.Empty;
                // The title is mine name + face name + a suffix chosen by the group's use type,
                // written into cell (1,1); tsbExport_Click reuses it as the default file name and
                // Cancel clears it.
                if (m_CurBoreUseType == EnumBoreUseType.ForecastBore)
                    Title = ZipName.ZipClassName.MineInfo.MineName + m_CurWorkFaceInfo.WorkFaceName + "突出预测钻孔参数表";
                else
                    Title = ZipName.ZipClassName.MineInfo.MineName + m_CurWorkFaceInfo.WorkFaceName + "突出效钻孔检参数表";
                
                FlexCell.Cell pCell = InputGrid.Cell(1, 1);
                pCell.Text = Title;
                //根据班次类型编码显示工作班次名称列表信息
                m_WorkClassNameList = WFPClientDBUtil.GetWorkClassNameList(m_CurWorkFaceInfo.WorkFaceType);

                //施工班次列采用下拉列表框
                FlexCell.Column pCol = InputGrid.Column(2);
                // Column 2 becomes a drop-down so construction classes are picked from the names
                // for this face type.
                pCol.CellType = FlexCell.CellTypeEnum.ComboBox;
                FlexCell.ComboBox pCmb = InputGrid.ComboBox(2);
                pCmb.Items.Clear();
                // Several class ids can map to the same name, so each name is added once;
                // ValidateOneBoreRow later accepts a class only if its text is one of these items.
                foreach (string pClassName in m_WorkClassNameList.Values)
                {
                    if (pCmb.Items.Contains(pClassName) == false)
                        pCmb.Items.Add(pClassName);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 表单上加载已经存在钻孔记录信息
        /// </summary>
        /// <param name="ExistsBoreInfoList"></param>
        private void LoadExistBoreInfoToSheet(SortedList<int, WorkFaceBoreInfo> ExistsBoreInfoList)
        {            
            try
            {
                FlexCell.Cell pCell = null;

                // Each saved hole goes to row CStartBoreRowIdx + i in ascending hole-number order,
                // so the caller must already have set InputGrid.Rows high enough. Both branches
                // write columns 1 to 6 and the four output columns; only columns 7 to 10 differ by
                // face type.
                if (m_CurWorkFaceInfo.WorkFaceType != EnumWorkFaceType.CoalWorkFace)
                {
                    for (int i=0;i<ExistsBoreInfoList.Count ;i++)
                    {
                        WorkFaceBoreInfo pBoreInfo = ExistsBoreInfoList.Values[i];
                        int RowIdx = CStartBoreRowIdx + i ;                                                 //当前渲染行号
                        pCell = InputGrid.Cell(RowIdx, CWorkDateColIdx);                                    //手动设置施工日期
                        pCell.Text = pBoreInfo.BoreDate.ToString(CSheetInputDateFormat);
                        pCell = InputGrid.Cell(RowIdx, CWorkClassColIdx);                                   //手动绘制施工班次
                        pCell.Text = pBoreInfo.Class;
                        pCell = InputGrid.Cell(RowIdx, CBoreNameColIdx);                                    //手动绘制钻孔孔号
                        pCell.Text = pBoreInfo.BoreName;
                        pCell = InputGrid.Cell(RowIdx, CBoreRColIdx);                                       //手动绘制孔径
                        pCell.Text = pBoreInfo.BoreR.ToString("0.00");
                        pCell = InputGrid.Cell(RowIdx, CBoreDepthColIdx);                                   //手动绘制孔深
                        pCell.Text = pBoreInfo.BoreDepth.ToString("0.00");
                        pCell = InputGrid.Cell(RowIdx, CBoreObliquityColIdx);                               //手动绘制倾角
                        pCell.Text = pBoreInfo.BoreQJ.ToString("0.00");
                        pCell = InputGrid.Cell(RowIdx, CDugIncludedAngleColIdx);                            //手动绘制与掘进头的夹角
                        pCell.Text = pBoreInfo.BoreJJ.ToString("0.00");
                        pCell = InputGrid.Cell(RowIdx, CDugDistToCenterColIdx);                             //与掘进头中腰线距离
                        pCell.Text = pBoreInfo.BoreWZ1.ToString("0.00");
                        pCell = InputGrid.Cell(RowIdx, CDugDistToFloorColIdx);                              //与掘进巷道底板距离
                        pCell.Text = pBoreInfo.BoreWZ3.ToString("0.00");
                        pCell = InputGrid.Cell(RowIdx, CDugDistToViewPoint);                                //与后视点距离
                        pCell.Text = pBoreInfo.ViewPoint.ToString("0.00");
                        pCell = InputGrid.Cell(RowIdx, CCoalFaceStartNoInputColIdx);                        //钻孔使用类型
                        pCell.Text = pBoreInfo.UseType == EnumBoreUseType.ForecastBore ? "预测" : "效检";

                        pCell = InputGrid.Cell(RowIdx, CCoalFaceStartNoInputColIdx + 1);                    //手动绘制孔号
                        pCell.Text = pBoreInfo.BoreNum.ToString();
                        pCell = InputGrid.Cell(RowIdx, CCoalFaceStartNoInputColIdx + 2);                    //手动绘制组号
                        // The group column always shows m_BoreGroupNum, not the hole's own
                        // GroupNum; the other output columns come from the hole.
                        pCell.Text = m_BoreGroupNum.ToString();
                        pCell = InputGrid.Cell(RowIdx, CCoalFaceStartNoInputColIdx + 3);                    //手动绘制记录时间
                        pCell.Text = pBoreInfo.RcdTime.ToString(CSheetDisplayDateForamt);
                    }
                }
                else
                {
                    for (int i = 0; i < ExistsBoreInfoList.Count; i++)
                    {
                        // Coal rows fill only the distance columns that carry a value, so the
                        // reloaded row passes the same one-of-three rule it was saved under.
                        WorkFaceBoreInfo pBoreInfo = ExistsBoreInfoList.Values[i];
                        int RowIdx = CStartBoreRowIdx + i;                                                  //当前渲染行号
                        pCell = InputGrid.Cell(RowIdx, CWorkDateColIdx);                                    //手动设置施工日期
                        pCell.Text = pBoreInfo.BoreDate.ToString(CSheetInputDateFormat);
                        pCell = InputGrid.Cell(RowIdx, CWorkClassColIdx);                                   //手动绘制施工班次
                        pCell.Text = pBoreInfo.Class;
                        pCell = InputGrid.Cell(RowIdx, CBoreNameColIdx);                                    //手动绘制钻孔孔号
                        pCell.Text = pBoreInfo.BoreName;
                        pCell = InputGrid.Cell(RowIdx, CBoreRColIdx);                                       //手动绘制孔径
                        pCell.Text = pBoreInfo.BoreR.ToString("0.00");
                        pCell = InputGrid.Cell(RowIdx, CBoreDepthColIdx);                                   //手动绘制孔深
                        pCell.Text = pBoreInfo.BoreDepth.ToString("0.00");
                        pCell = InputGrid.Cell(RowIdx, CBoreObliquityColIdx);                               //手动绘制倾角
                        pCell.Text = pBoreInfo.BoreQJ.ToString("0.00");
                        pCell = InputGrid.Cell(RowIdx, CCoalDistToFloorColIdx);                             //手动绘制与底板距离
                        pCell.Text = pBoreInfo.BoreWZ3.ToString("0.00");                        

                        // A spacing within 0.00001 of zero is treated as unused and its cell is
                        // left blank.
                        if (Math.Abs(pBoreInfo.BoreSpace) > 0.00001)
                        {
                            pCell = InputGrid.Cell(RowIdx, CCoalDistSpaceColIdx);                           //如果钻孔间距存在显示钻孔间距
                            pCell.Text = pBoreInfo.BoreSpace.ToString("0.00");
                        }
                        // CoalBoreDirection 0 puts the tunnel distance in the machine-tunnel
                        // column and any other value in the air-tunnel column, matching the
                        // Direction set during validation; a zero distance leaves both blank.
                        if (pBoreInfo.CoalBoreDirection == 0)                                               //否则如果钻孔距巷道距离存在则按方向绘制钻孔与巷道距离
                        {
                            if (Math.Abs(pBoreInfo.BoreWZ4) > 0.00001)
                            {
                                pCell = InputGrid.Cell(RowIdx, CCoalDistToMTunnColIdx);
                                pCell.Text = pBoreInfo.BoreWZ4.ToString("0.00");
                            }
                        }
                        else
                        {
                            if (Math.Abs(pBoreInfo.BoreWZ4) > 0.00001)
                            {
                                pCell = InputGrid.Cell(RowIdx, CCoalDistToWTunnColIdx);
                                pCell.Text = pBoreInfo.BoreWZ4.ToString("0.00");
                            }

                        }
                        pCell = InputGrid.Cell(RowIdx, CCoalFaceStartNoInputColIdx);                        //钻孔使用类型
                        pCell.Text = pBoreInfo.UseType == EnumBoreUseType.ForecastBore ? "预测" : "效检";

                        pCell = InputGrid.Cell(RowIdx, CCoalFaceStartNoInputColIdx + 1);                    //手动绘制孔号
                        pCell.Text = pBoreInfo.BoreNum.ToString();
                        pCell = InputGrid.Cell(RowIdx, CCoalFaceStartNoInputColIdx + 2);                    //手动绘制组号
                        pCell.Text = m_BoreGroupNum.ToString();
                        pCell = InputGrid.Cell(RowIdx, CCoalFaceStartNoInputColIdx + 3);                    //手动绘制记录时间
                        pCell.Text = pBoreInfo.RcdTime.ToString(CSheetDisplayDateForamt);
                    }
                
                
                }
                
            }
            catch (Exception)
            {}            

        }
        /// <summary>
        /// 加载工作面和钻孔组基本信息到用户界面
        /// </summary>
        private void LoadWorkFaceAndGroupInfoToUI(WorkFaceBaseInfo CurWorkFaceInfo)
        {
            
            try
            {
                // Every face type other than CoalWorkFace is shown through the dug-face table. The
                // face and log objects are built from the face code and m_LatelyWorkLogID, so
                // tsbOpen_Click must set that id before this runs.
                if (CurWorkFaceInfo.WorkFaceType != EnumWorkFaceType.CoalWorkFace)          //掘进工作面
                {
                    tlpDugFaceInfo.Visible = true;
                    tlpCoalFaceInfo.Visible = false;

                    WFPDugFaceInfo pDugFaceInfo = new WFPDugFaceInfo(CurWorkFaceInfo.WorkFaceCode);
                    DugLogBaseInfo pDugLogInfo = new DugLogBaseInfo(m_LatelyWorkLogID);  

                    txtDugFaceName.Text = pDugFaceInfo.WorkFaceName;                        //手动加载工作面名称
                    // RibDugFace shows one label and every other non-coal type the other.
                    if (pDugFaceInfo.WorkFaceType == EnumWorkFaceType.RibDugFace )          //根据掘进类型加载工作面名称
                        txtDugFaceType.Text = "煤巷掘进";
                    else
                        txtDugFaceType.Text = "石门掘进";

                    // A team id missing from the lookup shows 未知 instead of throwing.
                    SortedList<int, string> pDugTeamIDNameList = WFPClientDBUtil.GetWorkTeamIDNameList(pDugFaceInfo.WorkFaceType);//手动加载所属掘进队信息
                    string teamName="未知";
                    if (pDugTeamIDNameList.ContainsKey(pDugFaceInfo.DugTeamID)) teamName = pDugTeamIDNameList[pDugFaceInfo.DugTeamID];
                    txtDugTeamName.Text = teamName;     
                    txtTotalDugLen.Text = pDugLogInfo.TotalLength.ToString("0.00");         //手动加载掘进总进尺  
                    txtCurDugLen.Text= pDugLogInfo.DugLength.ToString("0.00");              //手动加载当前掘进进尺            
                    dtpDugDate.Value = pDugLogInfo.DugDate;                                 //手动加载最近一次施工日期
                    // Indexes m_WorkClassNameList, which InitSheetBaseInfo must have loaded; if it
                    // is null the exception is swallowed and every field below stays unchanged,
                    // including the group fields.
                    if (m_WorkClassNameList.ContainsKey(pDugLogInfo.DugClassID))            //手动加载最近施工班次
                        txtDugClass.Text = m_WorkClassNameList[pDugLogInfo.DugClassID];
                    else
                        txtDugClass.Text = "未知";

                }
                else                                                                        //采煤工作面
                {
                    tlpDugFaceInfo.Visible = false;
                    tlpCoalFaceInfo.Visible = true;

                    // Coal faces have two tunnels, so totals and latest advances are shown
                    // separately for the machine tunnel and the air tunnel.
                    WFPCoalFaceInfo pCoalFaceInfo = new WFPCoalFaceInfo(CurWorkFaceInfo.WorkFaceCode);
                    CoalLogBaseInfo pCoalLogInfo = new CoalLogBaseInfo(m_LatelyWorkLogID);
                    SortedList<int, string> pCoalTeamIDNameList = WFPClientDBUtil.GetWorkTeamIDNameList(pCoalFaceInfo.WorkFaceType);//手动加载所属采煤队信息
                    
                    txtCoalFaceName.Text = pCoalFaceInfo.WorkFaceName;                      //手动加载工作面名称
                    string teamName = "未知";                    
                    if (pCoalTeamIDNameList.ContainsKey(pCoalFaceInfo.CoalTeamID)) teamName = pCoalTeamIDNameList[pCoalFaceInfo.CoalTeamID];
                    txtCoalTeamName.Text = teamName;
                    txtMTotalLen.Text = pCoalLogInfo.TotalMLength.ToString("0.00");         //手动加载采煤(机巷)总进尺  
                    txtWTotalLen.Text = pCoalLogInfo.TotalWLength.ToString("0.00");         //手动加载采煤(风巷)总进尺  
                    txtMCurLen.Text = pCoalLogInfo.MTunLength.ToString("0.00");             //手动加载当前作业(机巷)进尺            
                    txtWCurLen.Text = pCoalLogInfo.WTunLength.ToString("0.00");             //手动加载当前作业(风巷)进尺   
                    dtpCoalDate.Value = pCoalLogInfo.CoalDate;                              //手动加载最近一次施工日期
                    if (m_WorkClassNameList.ContainsKey(pCoalLogInfo.CoalClassID))            //手动加载最近施工班次
                        txtCoalClass.Text = m_WorkClassNameList[pCoalLogInfo.CoalClassID];
                    else
                        txtCoalClass.Text = "未知";
                }
                // Group fields are filled for both face types from the values tsbOpen_Click
                // stored.
                txtBoreGroupID.Text = m_BoreGroupNum .ToString();                       //手动加载钻孔组ID
                if (m_CurBoreUseType == EnumBoreUseType.ForecastBore)                   //手动加载钻孔组类型
                    txtBoreUseType.Text = "预测";
                else
                    txtBoreUseType.Text = "效检";

                // Counts only saved holes, not pending or typed rows.
                txtExitsBoreCount.Text = m_ExistsBoreInfoList.Count.ToString();         //手动加载钻孔组个数
              
                if (m_ExistsBoreInfoList.Count > 0)                                     //钻孔组起始施工日期和结束施工日期
                {
                    // Start and end dates are the earliest and latest BoreDate among saved holes,
                    // found in one pass that begins from a fixed far-future and a fixed far-past
                    // bound. Example: holes built on days D1 < D2 < D3 show D1 and D3. With no
                    // saved holes both boxes show 未知.
                    DateTime pDate1 = new DateTime(2049, 12, 31);;
                    DateTime pDate2 = new DateTime(1999, 12, 31); ;
                    foreach (WorkFaceBoreInfo pBoreInfo in m_ExistsBoreInfoList.Values)
                    {
                        if (pBoreInfo.BoreDate < pDate1) pDate1 = pBoreInfo.BoreDate;
                        if (pBoreInfo.BoreDate > pDate2) pDate2 = pBoreInfo.BoreDate;
                    }
                    txtStartWorkDate.Text = pDate1.ToString(CSheetDisplayDateForamt);
                    txtEndWorkDate.Text = pDate2.ToString(CSheetDisplayDateForamt);

                }
                else
                {
                    txtStartWorkDate.Text = "未知";
                    txtEndWorkDate.Text = "未知";

                }                              
            }
            catch (Exception) { }

        }
        /// <summary>
        /// 更新钻孔详细信息输入表单状态
        /// </summary>
        private void UpdateInputSheetStatus()
        {
            try
            {
                // CWorkDateColIdx + 9 gives column 10, the last editable column, for both face
                // types.
                int EndDataInputColIdx = CWorkDateColIdx + 9;
                if (m_CurWorkFaceInfo.WorkFaceType == EnumWorkFaceType.CoalWorkFace)
                    EndDataInputColIdx = CWorkDateColIdx + 9;

                bool IsEmptyRow = true;
                int EndColIdx = CWorkDateColIdx + 9;
                if (m_CurWorkFaceInfo.WorkFaceType == EnumWorkFaceType.CoalWorkFace)
                    EndColIdx = CWorkDateColIdx + 9;

                // The last grid row counts as empty only when columns 1 to 10 all hold no text;
                // the output columns are not looked at.
                for (int i = 1; i <= EndColIdx; i++)
                {
                    FlexCell.Cell pCell = InputGrid.Cell(InputGrid.Rows - 1, i);
                    if (string.IsNullOrEmpty(pCell.Text) == false)
                    {
                        IsEmptyRow = false;
                        break;
                    }
                }

                //1.如果上行有值则继续增一行否则不新增加
                if (IsEmptyRow == false || (IsEmptyRow && InputGrid.Rows == CStartBoreRowIdx))           
                {
                    // A row is appended when the last row holds data, or when only the heading
                    // rows exist, so calling this again with an untouched input row adds nothing.
                    // The new row gets a green-yellow editable range, locked output columns, thin
                    // borders and centred text.
                    InputGrid.Rows = InputGrid.Rows+1;
                    FlexCell.Range pRange = InputGrid.Range(InputGrid.Rows-1, CWorkDateColIdx, InputGrid.Rows-1, EndDataInputColIdx);                   
                    pRange.BackColor = Color.GreenYellow;
                    pRange = InputGrid.Range(InputGrid.Rows-1, EndDataInputColIdx+1, InputGrid.Rows-1, InputGrid.Cols-1);
                    pRange.Locked = true;
                    pRange = InputGrid.Range(InputGrid.Rows - 1, CWorkDateColIdx, InputGrid.Rows - 1, InputGrid.Cols - 1);
                    pRange.set_Borders(FlexCell.EdgeEnum.Outside, FlexCell.LineStyleEnum.Thin);
                    pRange.set_Borders(FlexCell.EdgeEnum.Inside, FlexCell.LineStyleEnum.Thin);
                    pRange.Alignment = FlexCell.AlignmentEnum.CenterCenter;

                }

                //2. 更新钻孔组使用类型和当前钻孔孔号和当前钻孔组号和输入日期
                int BoreNum = 1;
                // The next hole number is the largest saved BoreNum plus one, or 1 when nothing is
                // saved. Example: saved numbers 1, 2 and 5 give 6.
                int exitsCnt = m_ExistsBoreInfoList.Count;
                if (exitsCnt > 0)
                {
                    foreach (WorkFaceBoreInfo pBoreInfo in m_ExistsBoreInfoList.Values)
                        if (pBoreInfo.BoreNum > BoreNum) BoreNum = pBoreInfo.BoreNum;
                    BoreNum++;
                }
                // Every row after the saved ones is renumbered in row order from that value and
                // given the current use type, group number and today's date. Example: 3 saved
                // holes with largest number 3 and Rows = 9 give rows 7 and 8 the numbers 4 and 5.
                // This is what keeps column 12 in step after ctmDeleteBore_Click removes a row.
                for (int i = CStartBoreRowIdx + m_ExistsBoreInfoList.Count; i < InputGrid.Rows; i++)
                {
                    FlexCell.Cell pCell = InputGrid.Cell(i, EndDataInputColIdx + 1);
                    if (m_CurBoreUseType == EnumBoreUseType.ForecastBore)           //钻孔组使用类型
                        pCell.Text = "预测";
                    else
                        pCell.Text = "效检";

                    pCell = InputGrid.Cell(i, EndDataInputColIdx + 2);              //当前钻孔号
                    pCell.Text = BoreNum.ToString();
                    BoreNum++;

                    pCell = InputGrid.Cell(i, EndDataInputColIdx + 3);              //当前钻孔组号
                    pCell.Text = m_BoreGroupNum.ToString();

                    pCell = InputGrid.Cell(i, EndDataInputColIdx + 4);              //输入日期
                    pCell.Text = DateTime.Now.ToString(CSheetDisplayDateForamt);
                }

                //3. 设置当前输入焦点单元格
                InputGrid.Cell(InputGrid.Rows - 1, CWorkDateColIdx).SetFocus();

            }
            catch (Exception) { }

        }
        /// <summary>
        /// 单行钻孔信息验证
        /// </summary>
        /// <param name="CurSheetRowIdx"></param>
        /// <param name="IsShowErrorMsg"></param>
        /// <param name="IsShowSaveFail"></param>
        /// <returns></returns>
        private WorkFaceBoreInfo ValidateOneBoreRow(int CurSheetRowIdx,bool IsShowErrorMsg,bool IsShowSaveFail,out EnumBoreUpdateType UpdateType)
        {
            // Reads one grid row and collects every problem into ErrMsg; only when it stays empty
            // is a hole object returned, otherwise null after an optional message box. A hole
            // number absent from m_ExistsBoreInfoList yields a new object with UpdateType Add; a
            // saved hole is compared field by field and the saved object itself is changed, giving
            // Modify if anything differed and NotUpdate if not.
            UpdateType = EnumBoreUpdateType.Add ;
            WorkFaceBoreInfo pBoreInfo = null;
            string ErrMsg = string.Empty;
            try
            {
                //准备验证数据
                int BoreID = 0;
                DateTime BoreDate = DateTime.Now;
                string Class = string.Empty;
                string BoreName = string.Empty;
                double BoreR = 0.00D;
                double BoreDepth = 0.00D;
                double BoreQJ = 0.00D;
                double BoreJJ = 0.00D;
                double BoreWZ1 = 0.00D;
                double BoreWZ3 = 0.00D;
                double BoreWZ4 = 0.00D;
                double BoreWZ4W = 0.00D;
                double ViewPoint = 0.00D;
                double BoreSpace = 0.00D;
                int Direction = 0;
                bool HasAddBoreSpace = false;
                bool IsFirstBore = false;
                FlexCell.Cell pCell = null;                    
                
                //1. 读取钻孔孔号(钻孔序号)
                if (m_CurWorkFaceInfo.WorkFaceType != EnumWorkFaceType.CoalWorkFace)
                    pCell = InputGrid.Cell(CurSheetRowIdx, CDugFaceStartNoInputColIdx + 1);
                else
                    pCell = InputGrid.Cell(CurSheetRowIdx, CCoalFaceStartNoInputColIdx + 1);
                // The number in column 12 was written by UpdateInputSheetStatus or
                // LoadExistBoreInfoToSheet and decides whether the row is a new or a saved hole.
                BoreID = pCell.IntegerValue;

                //2. 读取施工日期
                pCell = InputGrid.Cell(CurSheetRowIdx, CWorkDateColIdx);
                // Each check appends a message ending in a comma and validation continues, so one
                // message box can list several errors.
                if (string.IsNullOrEmpty(pCell.Text))
                    ErrMsg += "施工日期不能为空,";
                else if (DateTime.TryParse(pCell.Text, out BoreDate) == false)
                    ErrMsg += "施工日期输入格式错误,";
                else
                    BoreDate = Convert.ToDateTime(pCell.Text);

                //3. 读取施工班次
                pCell = InputGrid.Cell(CurSheetRowIdx, CWorkClassColIdx);
                // A class is valid only if it matches one of the names InitSheetBaseInfo put in
                // the column 2 drop-down.
                FlexCell.ComboBox pCmb = InputGrid.ComboBox(CWorkClassColIdx);
                if (string.IsNullOrEmpty(pCell.Text))
                    ErrMsg += "施工班次不能为空,";
                else if (pCmb.Items.Contains(pCell.Text) == false)
                    ErrMsg += "施工班次输入错误,";
                else
                    Class = pCell.Text;

                //4. 读取钻孔孔号
                pCell = InputGrid.Cell(CurSheetRowIdx, CBoreNameColIdx);
                if (string.IsNullOrEmpty(pCell.Text))
                    ErrMsg += "钻孔孔号不能为空,";
                else
                    BoreName = pCell.Text;

                //检查钻孔孔号是否与其他钻孔重名
                bool HasSameBoreName = false;
                // A name clashes when another hole, saved or pending, has the same name ignoring
                // case and a different hole number, so the row's own earlier entry never counts
                // against it.
                foreach (WorkFaceBoreInfo pExistBoreInfo in m_ExistsBoreInfoList.Values)
                {
                    if (pExistBoreInfo.BoreName.ToUpper() == BoreName.ToUpper() && pExistBoreInfo.BoreNum != BoreID)
                    {
                        HasSameBoreName = true;
                        break;
                    }
                }
                if (HasSameBoreName == false)
                {
                    foreach (KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo> pUpdateItem in m_UpdateBoreInfoList.Values)
                    {
                        if (pUpdateItem.Value.BoreName.ToUpper() == BoreName.ToUpper() && pUpdateItem.Value.BoreNum != BoreID)
                        {
                            HasSameBoreName = true;
                            break;
                        }
                    }
                }
                if (HasSameBoreName) ErrMsg = ErrMsg + "已经存在名为\"" + BoreName + "\"的钻孔,";

                //5. 读取钻孔孔径(如果输入则必须是数字)
                pCell = InputGrid.Cell(CurSheetRowIdx, CBoreRColIdx);
                // A typed radius is rejected when its numeric value is below 0.00001, which covers
                // zero, negatives and text that is not a number; a blank cell is accepted. Depth
                // below follows the same rule.
                if (string.IsNullOrEmpty(pCell.Text) == false && pCell.DoubleValue < 0.00001)
                    ErrMsg += "如果孔径已经则必须输入有效数字,";
                else
                    BoreR = pCell.DoubleValue;

                //6. 读取钻孔孔深(如果输入则必须是数字)
                pCell = InputGrid.Cell(CurSheetRowIdx, CBoreDepthColIdx);
                if (string.IsNullOrEmpty(pCell.Text) == false && pCell.DoubleValue < 0.00001)
                    ErrMsg += "如果孔深已经则必须输入有效数字,";
                else
                    BoreDepth = pCell.DoubleValue;

                //7.读取钻孔倾角(如果输入则必须是数字)
                pCell = InputGrid.Cell(CurSheetRowIdx, CBoreObliquityColIdx);
                // Inclination may be blank or any number, including zero and negatives.
                if (string.IsNullOrEmpty(pCell.Text) == false && double.TryParse(pCell.Text, out BoreQJ) == false)
                    ErrMsg += "如果倾角已知则必须输入有效数字,";

                // Non-coal faces need the angle to the heading, the distance to the centre line
                // and the distance to the floor; the distance to the back sight is optional.
                if (m_CurWorkFaceInfo.WorkFaceType != EnumWorkFaceType.CoalWorkFace)
                {
                    //8.读取钻孔与掘进头夹角
                    pCell = InputGrid.Cell(CurSheetRowIdx, CDugIncludedAngleColIdx);
                    if (string.IsNullOrEmpty(pCell.Text))
                        ErrMsg += "与中线夹角不能为空,";
                    else if (double.TryParse(pCell.Text, out BoreJJ) == false)
                        ErrMsg += "与中线夹角必须输入有效数字,";

                    //9. 读取钻孔与掘进头中腰线距离
                    pCell = InputGrid.Cell(CurSheetRowIdx, CDugDistToCenterColIdx);
                    if (string.IsNullOrEmpty(pCell.Text))
                        ErrMsg += "与中线距离不能为空,";
                    else if (double.TryParse(pCell.Text, out BoreWZ1) == false)
                        ErrMsg += "与中线距离必须为有效数字,";

                    //10. 读取钻孔与巷道顶/底板距离
                    pCell = InputGrid.Cell(CurSheetRowIdx, CDugDistToFloorColIdx);
                    if (string.IsNullOrEmpty(pCell.Text))
                        ErrMsg += "与底板距离不能为空,";
                    else if (double.TryParse(pCell.Text, out BoreWZ3) == false)
                        ErrMsg += "与底板距离必须为有效数字,";
                    //11. 读取钻孔与后视点距离(如果输入则必须是有效的数字)
                    pCell = InputGrid.Cell(CurSheetRowIdx, CDugDistToViewPoint);
                    if (string.IsNullOrEmpty(pCell.Text) == false && double.TryParse(pCell.Text, out ViewPoint) == false)
                        ErrMsg += "与后视点距离必须为有效数字,";

                }
                else
                {   
                    //8. 读取钻孔与底板距离
                    pCell = InputGrid.Cell(CurSheetRowIdx, CCoalDistToFloorColIdx);
                    // Coal rows always need the distance to the floor.
                    if (string.IsNullOrEmpty(pCell.Text))
                        ErrMsg += "与底板距离不能为空,";
                    else if (double.TryParse(pCell.Text, out BoreWZ3) == false)
                        ErrMsg += "与底板距离必须为有效数字,";

                    //9. 读取与顺槽孔间距、与顺槽方向距离、与回风巷方向距离(从三个中仅能读取一个值,其他两个必须为空,按以上顺序读取,一旦读取到不为空的值则忽略其他两项)
                    bool HasReadMTun = false;
                    bool HasReadWTun = false;
                    // Only the row at CStartBoreRowIdx is treated as the first hole; when
                    // appending, that row is the group's first saved hole.
                    if (CurSheetRowIdx == CStartBoreRowIdx) IsFirstBore = true;

                    // Spacing, machine-tunnel distance and air-tunnel distance are each marked as
                    // read when their cell holds a number, and each adds an error when it holds
                    // other text.
                    pCell = InputGrid.Cell(CurSheetRowIdx, CCoalDistSpaceColIdx);
                    if (string.IsNullOrEmpty(pCell.Text) == false && double.TryParse(pCell.Text, out BoreSpace))
                        HasAddBoreSpace = true;
                    else if (string.IsNullOrEmpty(pCell.Text) == false)
                        ErrMsg += "孔间距必须为有效数字,";

                    pCell = InputGrid.Cell(CurSheetRowIdx, CCoalDistToMTunnColIdx);
                    if (string.IsNullOrEmpty(pCell.Text) == false && double.TryParse(pCell.Text, out BoreWZ4))
                        HasReadMTun = true;
                    else if (string.IsNullOrEmpty(pCell.Text) == false)
                        ErrMsg += "钻孔与机巷距离必须为数字,";

                    pCell = InputGrid.Cell(CurSheetRowIdx, CCoalDistToWTunnColIdx);
                    if (string.IsNullOrEmpty(pCell.Text) == false && double.TryParse(pCell.Text, out BoreWZ4W))
                        HasReadWTun = true;
                    else if (string.IsNullOrEmpty(pCell.Text) == false)
                        ErrMsg += "钻孔与风巷距离必须为数字,";
                                       
                    // The first hole needs exactly one tunnel distance and no spacing, giving
                    // Direction 0 for the machine tunnel and 1 for the air tunnel; every other
                    // combination is rejected with the same message.
                    if (IsFirstBore)          //一组钻孔中第一个孔必须录入到机巷或与风巷距离才能定下基态
                    {
                        if (HasReadMTun == false && HasReadWTun == false)
                            ErrMsg += "一组钻孔中第一个孔必须输入到机巷距离或到风巷距离,不能使用孔间距进行定位,";
                        else if (HasAddBoreSpace)
                            ErrMsg += "一组钻孔中第一个孔必须输入到机巷距离或到风巷距离,不能使用孔间距进行定位,";
                        else if (HasReadMTun && HasReadWTun == false)
                            Direction = 0;
                        else if (HasReadMTun == false && HasReadWTun)
                            Direction = 1;
                        else
                            ErrMsg += "一组钻孔中第一个孔必须输入到机巷距离或到风巷距离,不能使用孔间距进行定位,";
                    }
                    else                    //组中剩余的钻孔得以采用与顺槽的间距、与机巷,与风巷距离定义孔的定位
                    {
                        // Later holes may use at most one of the three values. Example: spacing
                        // and machine distance both filled give TmpI = 2 and an error. A row with
                        // none of them passes, keeping Direction 0 and a distance of 0.
                        int TmpI = Convert.ToInt32(HasReadMTun) + Convert.ToInt32(HasReadWTun) + Convert.ToInt32(HasAddBoreSpace);
                        if (TmpI > 1)
                            ErrMsg += "一组钻孔中非第一个孔只能选择以下三种方式之一:到机巷距离,到风巷距离,孔间距,";
                        else if (HasReadWTun) Direction = 1;
                    }
                }
                //12. 如果上一步无出错信息
                if (string.IsNullOrEmpty(ErrMsg))
                {
                    // New hole: owner fields come from the current face, log id, user and group,
                    // and the typed values are copied in.
                    if (m_ExistsBoreInfoList.ContainsKey(BoreID) == false)
                    {
                        UpdateType = EnumBoreUpdateType.Add;
                        pBoreInfo = new WorkFaceBoreInfo();
                        pBoreInfo.ToWorkFaceID = m_CurWorkFaceInfo.WorkFaceCode;
                        pBoreInfo.OperationLogID = m_LatelyWorkLogID;
                        pBoreInfo.OperatorID = m_UserLoginID;
                        pBoreInfo.GroupNum = m_BoreGroupNum;

                        pBoreInfo.BoreName = BoreName;
                        pBoreInfo.BoreNum = BoreID;

                        pBoreInfo.Class = Class;
                        pBoreInfo.BoreDate = BoreDate;
                        pBoreInfo.BoreR = BoreR;
                        pBoreInfo.BoreDepth = BoreDepth;
                        pBoreInfo.BoreQJ = BoreQJ;

                        if (m_CurWorkFaceInfo.WorkFaceType != EnumWorkFaceType.CoalWorkFace)
                        {
                            pBoreInfo.BoreJJ = BoreJJ;
                            // Direction for non-coal holes follows the sign of the angle: 0 for
                            // zero or positive, 1 for negative.
                            pBoreInfo.Direction = pBoreInfo.BoreJJ >= 0.00D ? 0 : 1;
                            pBoreInfo.ViewPoint = ViewPoint;
                            pBoreInfo.BoreWZ1 = BoreWZ1;
                            pBoreInfo.BoreWZ3 = BoreWZ3;
                            
                        }
                        else
                        {
                            pBoreInfo.BoreWZ3 = BoreWZ3;
                            // Spacing takes priority; otherwise BoreWZ4 holds whichever tunnel
                            // distance was read and CoalBoreDirection records which tunnel it
                            // refers to.
                            if (HasAddBoreSpace)
                                pBoreInfo.BoreSpace = BoreSpace;
                            else if (Direction == 0)
                            {
                                pBoreInfo.BoreWZ4 = BoreWZ4;
                                pBoreInfo.CoalBoreDirection = Direction;
                            }
                            else
                            {
                                pBoreInfo.BoreWZ4 = BoreWZ4W;
                                pBoreInfo.CoalBoreDirection = Direction;
                            }
                            
                        }
                    }
                    else
                    {
                        // Saved hole: the stored object is changed directly, so
                        // m_ExistsBoreInfoList already shows the edit before anything is written
                        // to the database. Doubles count as changed only when they differ by more
                        // than 0.00001.
                        UpdateType = EnumBoreUpdateType.NotUpdate;
                        pBoreInfo = m_ExistsBoreInfoList[BoreID];
                        if (pBoreInfo.BoreDate != BoreDate)
                        {
                            UpdateType = EnumBoreUpdateType.Modify;
                            pBoreInfo.BoreDate = BoreDate;
                        }
                        if (pBoreInfo.BoreName != BoreName)
                        {
                            UpdateType = EnumBoreUpdateType.Modify;
                            pBoreInfo.BoreName = BoreName;
                        }
                        if (pBoreInfo.Class != Class)
                        {
                            UpdateType = EnumBoreUpdateType.Modify;
                            pBoreInfo.Class = Class;
                        }
                        if (Math.Abs(pBoreInfo.BoreR - BoreR) > 0.00001)
                        {
                            UpdateType = EnumBoreUpdateType.Modify;
                            pBoreInfo.BoreR = BoreR;
                        }
                        if (Math.Abs(pBoreInfo.BoreDepth - BoreDepth) > 0.00001)
                        {
                            UpdateType = EnumBoreUpdateType.Modify;
                            pBoreInfo.BoreDepth = BoreDepth;
                        }
                        if (Math.Abs(pBoreInfo.BoreQJ - BoreQJ) > 0.00001)
                        {
                            UpdateType = EnumBoreUpdateType.Modify;
                            pBoreInfo.BoreQJ = BoreQJ;
                        }
                        if (m_CurWorkFaceInfo.WorkFaceType != EnumWorkFaceType.CoalWorkFace)
                        {
                            if (Math.Abs(pBoreInfo.BoreJJ - BoreJJ) > 0.00001)
                            {
                                UpdateType = EnumBoreUpdateType.Modify;
                                // Direction is recomputed from the new angle's sign whenever the
                                // angle changes.
                                pBoreInfo.Direction = BoreJJ >= 0.00D ? 0 : 1;
                                pBoreInfo.BoreJJ = BoreJJ;
                            }
                            if (Math.Abs(pBoreInfo.ViewPoint - ViewPoint) > 0.00001)
                            {
                                UpdateType = EnumBoreUpdateType.Modify;
                                pBoreInfo.ViewPoint = ViewPoint;
                            }
                            if (Math.Abs(pBoreInfo.BoreWZ1 - BoreWZ1) > 0.00001)
                            {
                                UpdateType = EnumBoreUpdateType.Modify;
                                pBoreInfo.BoreWZ1 = BoreWZ1;
                            }
                            if (Math.Abs(pBoreInfo.BoreWZ3 - BoreWZ3) > 0.00001)
                            {
                                UpdateType = EnumBoreUpdateType.Modify;
                                pBoreInfo.BoreWZ3 = BoreWZ3;
                            }                      
                          
                        }
                        else
                        {

                            if (Math.Abs(pBoreInfo.BoreWZ3 - BoreWZ3) > 0.00001)
                            {
                                UpdateType = EnumBoreUpdateType.Modify;
                                pBoreInfo.BoreWZ3 = BoreWZ3;
                            }

                            // Switching a coal hole to a new spacing clears its tunnel distance; a
                            // changed tunnel distance updates BoreWZ4 and the direction but leaves
                            // BoreSpace as stored.
                            if (HasAddBoreSpace)
                            {
                                if (Math.Abs(pBoreInfo.BoreSpace - BoreSpace) > 0.00001)
                                {
                                    UpdateType = EnumBoreUpdateType.Modify;
                                    pBoreInfo.BoreSpace = BoreSpace;
                                    pBoreInfo.BoreWZ4 = 0.00D;
                                }
                            }
                            else if (Direction == 0)
                            {
                                if (Math.Abs(pBoreInfo.BoreWZ4 - BoreWZ4) > 0.00001)
                                {
                                    UpdateType = EnumBoreUpdateType.Modify;
                                    pBoreInfo.BoreWZ4 = BoreWZ4;
                                    pBoreInfo.CoalBoreDirection = Direction;
                                }
                            }
                            else
                            {
                                if (Math.Abs(pBoreInfo.BoreWZ4 - BoreWZ4W) > 0.00001)
                                {
                                    UpdateType = EnumBoreUpdateType.Modify;
                                    pBoreInfo.BoreWZ4 = BoreWZ4W;
                                    pBoreInfo.CoalBoreDirection = Direction;
                                }
                            }

                            
                        }
                    }
                    return pBoreInfo;
                    
                }
                else
                {
                    if (IsShowErrorMsg)
                    {
                        // Save passes IsShowSaveFail to append a save-failed sentence; otherwise
                        // the trailing comma is cut from the message.
                        if (IsShowSaveFail) ErrMsg += "保存失败,请修改后再保存。";
                        else ErrMsg = ErrMsg.Substring(0, ErrMsg.Length - 1);
                        MessageBox.Show(ErrMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null; 
                    }
                    return null; 
                }

            }
            catch (Exception)
            {
                // An exception returns the object built so far, which is null if none had been
                // created yet.
                return pBoreInfo;
            }
        }
        /// <summary>
        /// 更新需要更新的钻孔信息到数据并重新加载已存在的钻孔数据
        /// </summary>
        /// <returns></returns>
        private bool SaveUpdatedBoreInfo()
        {
            try
            {
                // Nothing pending: the sheet state is still refreshed so an input row exists, and
                // the save counts as done.
                if (m_UpdateBoreInfoList.Count == 0)
                {
                    UpdateInputSheetStatus();
                    return true; 
                }
                WorkFaceBoreInfo pBoreInfo = null;
                int BoreNum;
                EnumBoreUpdateType BoreUpdateType;
                // Every Add and Modify entry is written first. The first failed SaveToDB throws,
                // the catch shows it and returns false, and the whole queue is kept, including
                // entries already written.
                foreach (int Key in m_UpdateBoreInfoList.Keys)
                {
                    BoreNum = Key;
                    BoreUpdateType = m_UpdateBoreInfoList[BoreNum].Key;
                    pBoreInfo= m_UpdateBoreInfoList[BoreNum].Value ;

                    if ((BoreUpdateType == EnumBoreUpdateType.Add || BoreUpdateType == EnumBoreUpdateType.Modify) && !pBoreInfo.SaveToDB())
                        throw new Exception("钻孔\"" + pBoreInfo.BoreName + "\"保存失败");
                }

                // Only after all writes succeed are new holes moved into the saved list; modified
                // ones already are the saved objects.
                foreach(int Key in m_UpdateBoreInfoList.Keys) 
                {
                    BoreNum = Key;
                    BoreUpdateType = m_UpdateBoreInfoList[BoreNum].Key;
                    pBoreInfo = m_UpdateBoreInfoList[BoreNum].Value;
                    if (BoreUpdateType == EnumBoreUpdateType.Add) m_ExistsBoreInfoList.Add(pBoreInfo.BoreNum, pBoreInfo);
                }
                // An empty queue is what FormClosing reads as a finished save.
                m_UpdateBoreInfoList.Clear() ;

                /*------------------- 重新载入钻孔数据 -------------------------------*/               
                LoadExistBoreInfoToSheet(m_ExistsBoreInfoList);
                // Panels are refreshed to show the new saved count and date range, and
                // UpdateInputSheetStatus appends an empty input row after the saved rows.
                LoadWorkFaceAndGroupInfoToUI(m_CurWorkFaceInfo);
                UpdateInputSheetStatus();   

                return true;
            }
            catch (Exception ex)
            {
                // The message reports the first failure and returns false, so tsbSave_Click skips
                // the owner notification and sketch redraw.
                MessageBox.Show("在保存突出预测效检钻孔过程中发生错误:" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
        #endregion

        #region  #private method -- 数据交互方法

        /// <summary>
        /// 加入钻孔信息到输入表单
        /// </summary>
        /// <returns></returns>
        private bool LoadGroupBoreInfoToSheet(out DateTime LastLatelyWorkDate)
        {
            // tsbOpen_Click passes m_LastLatelyWorkDate as this out parameter, so this line and
            // every later write to LastLatelyWorkDate or the field change the same variable. It
            // starts as today at midnight and stays so if an exception ends the method early.
            LastLatelyWorkDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day); 
            try
            {
                /*----------------- 1. 加载表单模板文件 --------------------*/
                string SheetPath = string.Empty;
                // Non-coal faces use the dug-face template and coal faces the coal template;
                // loading resets the grid to the heading rows, and InitSheetBaseInfo then sets the
                // title and the class list.
                if (m_CurWorkFaceInfo.WorkFaceType != EnumWorkFaceType.CoalWorkFace) SheetPath = CDugFaceSheetName;
                else SheetPath = CCoalFaceSheetName;
                LoadInputSheetTemplet(SheetPath) ;
                InitSheetBaseInfo();

                /*------------------ 2. 渲染钻孔参数到输入表单 在钻孔组的类型使用---------------*/
                if (m_IsNewGroup == false)
                {
                    // Appending: the saved holes of this face, log and group are fetched, and the
                    // out date becomes the lower bound that InputGrid_LeaveCell checks typed dates
                    // against.
                    m_ExistsBoreInfoList = WorkFaceBoreInfo.GetExistsBoreInfoList(m_CurWorkFaceInfo, m_LatelyWorkLogID, m_BoreGroupNum, out LastLatelyWorkDate);
                    // After the template load Rows equals CStartBoreRowIdx, so any non-empty list
                    // takes this branch. Example: 3 saved holes give Rows = 7, and rows 4 to 6 get
                    // a yellow editable range, locked output columns and borders, so saved rows
                    // differ in colour from green-yellow input rows.
                    if (m_ExistsBoreInfoList.Count > InputGrid.Rows - CStartBoreRowIdx)
                    {
                        int OldRows = InputGrid.Rows;
                        InputGrid.Rows = CStartBoreRowIdx + m_ExistsBoreInfoList.Count ;
                        int EndDataInputColIdx = CWorkDateColIdx + 9;
                        if (m_CurWorkFaceInfo.WorkFaceType == EnumWorkFaceType.CoalWorkFace)
                            EndDataInputColIdx = CWorkDateColIdx +9;
                        InputGrid.Rows = m_ExistsBoreInfoList.Count+ CStartBoreRowIdx;
                        FlexCell.Range pRange = InputGrid.Range(OldRows, CWorkDateColIdx, InputGrid.Rows - 1, EndDataInputColIdx );
                        pRange.BackColor = Color.Yellow ;
                        pRange = InputGrid.Range(OldRows, EndDataInputColIdx + 1, InputGrid.Rows-1, InputGrid.Cols - 1);
                        pRange.Locked = true;
                        pRange = InputGrid.Range(OldRows, CWorkDateColIdx , InputGrid.Rows - 1, InputGrid.Cols - 1);
                        pRange.set_Borders(FlexCell.EdgeEnum.Outside, FlexCell.LineStyleEnum.Thin);
                        pRange.set_Borders(FlexCell.EdgeEnum.Inside, FlexCell.LineStyleEnum.Thin);
                        pRange.Alignment = FlexCell.AlignmentEnum.CenterCenter;
                    }
                    else
                    {
                        InputGrid.Rows = CStartBoreRowIdx + m_ExistsBoreInfoList.Count;
                    }
                    // Rows were sized above, so every saved hole has a row to be written into.
                    LoadExistBoreInfoToSheet(m_ExistsBoreInfoList);
                }
                else
                {
                    // New group: no saved holes are shown, the saved list is left as it is, and
                    // the date limit comes from GetAllowLatelyBoreDate.
                    m_LastLatelyWorkDate = WorkFaceBoreInfo.GetAllowLatelyBoreDate(m_CurWorkFaceInfo);
                }
                

                /*--------------- 3.  加载工作面和钻孔组基本信息到用户界面 -------------------------*/
                LoadWorkFaceAndGroupInfoToUI(m_CurWorkFaceInfo);

                /*------------------ 4. 更新输入用户界面状态 ---------------*/
                UpdateInputSheetStatus();
 
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 通知相关窗口工作面状态已经更新
        /// </summary>
        private void RequestWorkFaceStatusUpdate()
        {
            try
            {
                // Uses Owner, not the constructor's ParentForm. The owner's type is searched by
                // reflection for a public method NotityWorkFaceStatusUpdate taking one
                // WorkFaceStatusUpdateArgs; if found it is invoked with SolveCompleteStatus for
                // the current face, and if not, nothing happens.
                Form ParentForm = this.Owner;
                if (ParentForm != null)
                {
                    Type pType = ParentForm.GetType();
                    Type[] pPropertyTypes = { typeof(WorkFaceStatusUpdateArgs) };
                    System.Reflection.MethodInfo pMethodInfo = pType.GetMethod("NotityWorkFaceStatusUpdate", pPropertyTypes);
                    if (pMethodInfo != null)
                    {
                        WorkFaceStatusUpdateArgs pArgs = new WorkFaceStatusUpdateArgs(m_CurWorkFaceInfo, EnumWorkFaceStatusUpdateType.SolveCompleteStatus);
                        pMethodInfo.Invoke(ParentForm, new Object[] { pArgs });
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here, including ones thrown inside the invoked method, are logged
                // rather than shown, so a completed save is never reported as failed.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }
        #endregion

        #region  #method private  -- 钻孔样式信息表格事件响应方法

        /// <summary>
        /// 表格离开单元格时验证输入有效性
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void InputGrid_LeaveCell(object Sender, FlexCell.Grid.LeaveCellEventArgs e)
        {
            // Until a face is opened, cell edits are not checked.
            if (m_CurWorkFaceInfo == null) return;
            // Only the date column of data rows is checked: text must parse as a date, and its
            // date part must not be earlier than m_LastLatelyWorkDate. Either failure shows a
            // warning and cancels the move, keeping the cursor in the cell. A blank date passes
            // here and is caught later by ValidateOneBoreRow.
            if (e.Col == CWorkDateColIdx && e.Row >= CStartBoreRowIdx )
            {
                FlexCell.Cell pCell = InputGrid.Cell(e.Row, e.Col);
                if (string.IsNullOrEmpty(pCell.Text) == false)
                {
                    DateTime pDate;
                    if (DateTime.TryParse(pCell.Text, out pDate) == false)
                    {
                        MessageBox.Show("施工日期输入错误,输入格式为:年年-月月-日日", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        return;
                    }
                    // The time of day is dropped, so a date equal to the limit passes.
                    DateTime NewDate = new DateTime(pDate.Year, pDate.Month, pDate.Day);
                    if (NewDate < m_LastLatelyWorkDate)
                    {
                        MessageBox.Show("本组钻孔最早施工日期不能小于上组钻孔的最迟施工日期\"" + m_LastLatelyWorkDate.ToString(CSheetDisplayDateForamt) + "\"", 
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                        return; 
                    }                   
                }
            }

            // Leaving column 10 of the last row acts as Add, so moving past the last editable cell
            // validates the row and, if it passes, appends a new input row.
            if(e.Row==InputGrid.Rows -1)
            {
                int EndDataInputColIdx = CWorkDateColIdx + 9;
                if (m_CurWorkFaceInfo.WorkFaceType == EnumWorkFaceType.CoalWorkFace)
                    EndDataInputColIdx = CWorkDateColIdx + 9;
                
                if (e.Col==EndDataInputColIdx) ctmAddBore_Click(this, new EventArgs());
            }
            
        }
        /// <summary>
        /// 表格离开行之前验证当期行输入有效性
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void InputGrid_LeaveRow(object Sender, FlexCell.Grid.LeaveRowEventArgs e)
        {
            // Heading rows and the input row are not validated here; the input row is validated by
            // Add, by leaving its column 10, or by Save.
            if (e.Row < CStartBoreRowIdx || e.Row == InputGrid.Rows-1) return;
            EnumBoreUpdateType UpdateType;
            WorkFaceBoreInfo pBoreInfo = ValidateOneBoreRow(InputGrid.ActiveCell.Row, true,false,out UpdateType);
            // A failed row cancels the move, so the user cannot leave an invalid data row.
            if (pBoreInfo == null)
            {
                e.Cancel = true;
            }
            else
            {
                // A valid change is queued or replaces the queued entry for the same hole number;
                // NotUpdate leaves the queue untouched.
                if (m_UpdateBoreInfoList.ContainsKey(pBoreInfo.BoreNum) == false  && UpdateType != EnumBoreUpdateType.NotUpdate )
                {
                   //本次待更新
                    m_UpdateBoreInfoList.Add(pBoreInfo.BoreNum, new KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>(UpdateType, pBoreInfo));
                }
                else if (UpdateType != EnumBoreUpdateType.NotUpdate)
                {
                    m_UpdateBoreInfoList[pBoreInfo.BoreNum] = new KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>(UpdateType, pBoreInfo);
                }
                // The sketch is redrawn from saved plus pending holes after each valid row.
                SortedList<int, WorkFaceBoreInfo> pList = GetCurrentBoreInfoList();
                BoreSketchCtrl.ReDrawMap(pList);
            }
            
        }
        #endregion

        #region  #method private -- 右击菜单事件响应方法

        private void ctStripBore_Opening(object sender, CancelEventArgs e)
		{
            // Decided on each right-click: with no data rows both items are disabled, on the last
            // row only Add is offered, and on any other row Delete is offered only when the row's
            // hole number is not saved.
            if (InputGrid.Rows == CStartBoreRowIdx )
            {
                ctmAddBore.Enabled = false;
                ctmDeleteBore.Enabled = false;
                return; 
            }
            else if (InputGrid.ActiveCell.Row == InputGrid.Rows - 1)
            {
                ctmAddBore.Enabled = true;
                ctmDeleteBore.Enabled = false;
            }
            else
            {
                ctmAddBore.Enabled = false;
                int CurActiveRowIdx = InputGrid.ActiveCell.Row;
                int CurBoreIdColIdx = CDugFaceStartNoInputColIdx + 1;
                if (m_CurWorkFaceInfo.WorkFaceType == EnumWorkFaceType.CoalWorkFace)
                    CurBoreIdColIdx = CCoalFaceStartNoInputColIdx + 1;
                FlexCell.Cell pCell = InputGrid.Cell(CurActiveRowIdx, CurBoreIdColIdx);
                int CurBoreID = pCell.IntegerValue;
                if (m_ExistsBoreInfoList.ContainsKey(CurBoreID)) ctmDeleteBore.Enabled = false;
                else ctmDeleteBore.Enabled = true;
                
            }
		}
		/// <summary>
		/// Validates the active row; the menu offers Add only on the last row, and
		/// InputGrid_LeaveCell calls this only from it. A failed row stops here with its messages
		/// shown.
		/// </summary>
		private void ctmAddBore_Click(object sender, EventArgs e)
		{
            EnumBoreUpdateType UpdateType;
			WorkFaceBoreInfo pBoreInfo = ValidateOneBoreRow(InputGrid.ActiveCell.Row, true,false,out UpdateType);
			if (pBoreInfo == null) return ;
            // A valid row is queued, then UpdateInputSheetStatus appends a new input row because
            // this one now holds data, and the sketch is redrawn.
            if (m_UpdateBoreInfoList.ContainsKey(pBoreInfo.BoreNum) == false && UpdateType != EnumBoreUpdateType.NotUpdate)
            {
                //本次待更新
                m_UpdateBoreInfoList.Add(pBoreInfo.BoreNum, new KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>(UpdateType, pBoreInfo));
            }
            else if (UpdateType != EnumBoreUpdateType.NotUpdate)
            {
                m_UpdateBoreInfoList[pBoreInfo.BoreNum] = new KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>(UpdateType, pBoreInfo);
            }
            UpdateInputSheetStatus();
            SortedList<int, WorkFaceBoreInfo> pList = GetCurrentBoreInfoList();
            BoreSketchCtrl.ReDrawMap(pList);
	    }
		/// <summary>
		/// Removes an unsaved row and keeps pending hole numbers free of gaps.
		/// </summary>
		private void ctmDeleteBore_Click(object sender, EventArgs e)
		{
            try
            {
                int CurActiveRowIdx = InputGrid.ActiveCell.Row;                
                int CurBoreIdColIdx = CDugFaceStartNoInputColIdx + 1;
                if (m_CurWorkFaceInfo.WorkFaceType == EnumWorkFaceType.CoalWorkFace)
                    CurBoreIdColIdx = CCoalFaceStartNoInputColIdx + 1;
                FlexCell.Cell pCell = InputGrid.Cell(CurActiveRowIdx, CurBoreIdColIdx);
                int CurBoreID = pCell.IntegerValue;

                // Saved holes cannot be deleted from this form.
                if (m_ExistsBoreInfoList.ContainsKey(CurBoreID))
                {
                    MessageBox.Show("你所选择的钻孔不能删除,只能删除还没有保存的钻孔", Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return; 
                }
                // Only a queued hole is removed; a row that never passed validation is not in the
                // queue, so its grid row stays and only the refresh below runs.
                if (m_UpdateBoreInfoList.ContainsKey(CurBoreID))
                {
                    m_UpdateBoreInfoList.Remove(CurBoreID);
                    InputGrid.Row(CurActiveRowIdx).Delete();
                    SortedList<int, KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>> pNewList = new SortedList<int, KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>>();
                    // Keys above the deleted number move down by one and each moved entry's
                    // BoreNum is changed to match. Example: pending 4, 5, 6 with 5 deleted leaves
                    // 4 and 5, the latter being the old 6. UpdateInputSheetStatus then rewrites
                    // column 12 in row order, giving the rows the same numbers.
                    foreach (KeyValuePair<int, KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>> pItem in m_UpdateBoreInfoList)
                    {
                        int NewKey = pItem.Key;
                        if (pItem.Key > CurBoreID)
                        {
                            NewKey--;
                            pItem.Value.Value.BoreNum = NewKey;
                        }
                        pNewList.Add(NewKey, pItem.Value);
                    }
                    m_UpdateBoreInfoList = pNewList;
                }
                UpdateInputSheetStatus();
                SortedList<int, WorkFaceBoreInfo> pList = GetCurrentBoreInfoList();
                BoreSketchCtrl.ReDrawMap(pList);
            }
            catch (Exception) { }            
	    }     
        #endregion

        #region  #toolbar event -- 工具栏按钮事件响应方法

        /// <summary>
        /// 工作面新一循环突出预测钻孔参数信息表单打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens if the selector returns no face. A face with no holes skips both
                // questions and starts group 1 as a forecast group.
                WorkFaceBaseInfo pOpenInfo =frmWorkFaceSelector.SelectWorkFace(ZipClassName.MineCode);
                if (pOpenInfo == null) return;
                bool IsNewGroup = true;
                EnumBoreUseType BoreUseType = EnumBoreUseType.ForecastBore;
                int BoreGroupID = 1;

                int ExistsBoreCount = WorkFaceBoreInfo.GetWorkFaceBoreCount(pOpenInfo);
                if (ExistsBoreCount > 0)
                {
                    // With holes present, Yes starts a new group, No appends to the latest one and
                    // Cancel aborts.
                    string Msg = "是新建一组钻孔还是追加到最近一组钻孔？\n如果新建一组钻孔则将结束本次预测或者校验循环,\n输入的钻孔将进入下一个预测或者校验组循环。\n点击\"是\"将新建一组钻孔，点击\"否\"将追加到最近一组钻孔,点击\"取消\"返回。";
                    DialogResult Result = MessageBox.Show(Msg, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (Result == DialogResult.Cancel) return;
                    IsNewGroup = (Result == DialogResult.Yes);

                    if (Result == DialogResult.Yes)
                    {
                        // For a new group, Yes (advance since the last group) picks a forecast
                        // group and keeps the default group number 1; No picks a validation group
                        // and asks GetBoreGroupID for the number, whose out argument then
                        // overwrites the use type just set.
                        Msg = "如果你要新建一组钻孔，掘进头在本组钻孔与上组钻孔间是否有进尺？\n如果有进尺，则新建一组预测钻孔，否则新建一组效检钻孔。";
                        Result = MessageBox.Show(Msg, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (Result == DialogResult.Cancel) return;
                        if (Result == DialogResult.Yes)
                            BoreUseType = EnumBoreUseType.ForecastBore;
                        else
                        {
                            BoreUseType = EnumBoreUseType.ValidateKickBore;
                            BoreGroupID = WorkFaceBoreInfo.GetBoreGroupID(pOpenInfo, IsNewGroup, out BoreUseType);
                        }

                    }
                    else
                    {
                        // Appending: GetBoreGroupID supplies both the group number and its use
                        // type.
                        BoreGroupID = WorkFaceBoreInfo.GetBoreGroupID(pOpenInfo, IsNewGroup, out BoreUseType);

                    }
                }
                // State is stored before loading because LoadGroupBoreInfoToSheet and the panel
                // code read these fields; the latest log id must be set before the face and log
                // panels are built.
                m_IsNewGroup = IsNewGroup;
                m_CurWorkFaceInfo = pOpenInfo;
                m_CurBoreUseType = BoreUseType;
                m_BoreGroupNum = BoreGroupID;
                m_LatelyWorkLogID = m_CurWorkFaceInfo.GetLatestWorkLogID();
                // The out argument is the field itself, so the date limit is set inside the call;
                // the return value is not checked.
                LoadGroupBoreInfoToSheet(out m_LastLatelyWorkDate);
                // Open is now disabled until Cancel, so a second face cannot be opened over
                // pending changes.
                UpdateUICtrlStatus(true);
                // The sketch control is bound to this face and the design tunnel layer.
                BoreSketchCtrl.InitBoreSketchUIControl(pOpenInfo, m_pDesignTunFeatureLayer);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// 工作面钻孔参数表保存事件响应方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSave_Click(object sender, EventArgs e)
        {
            try
            {
                WorkFaceBoreInfo pBoreInfo = null;
                EnumBoreUpdateType UpdateType;
                // Rows from CStartBoreRowIdx up to the one before the input row are validated with
                // save-failure messages; the first bad row aborts the save and leaves rows already
                // checked queued.
                for (int i = CStartBoreRowIdx; i < InputGrid.Rows-1 ; i++)
                {
                    pBoreInfo = ValidateOneBoreRow(i, true,true,out UpdateType);
                    if (pBoreInfo == null) return;
                    if (m_UpdateBoreInfoList.ContainsKey(pBoreInfo.BoreNum) == false && UpdateType != EnumBoreUpdateType.NotUpdate)
                    {
                        //本次待更新
                        m_UpdateBoreInfoList.Add(pBoreInfo.BoreNum, new KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>(UpdateType, pBoreInfo));
                    }
                    else if (UpdateType != EnumBoreUpdateType.NotUpdate)
                    {
                        m_UpdateBoreInfoList[pBoreInfo.BoreNum] = new KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>(UpdateType, pBoreInfo);
                    }
                }

                //如果最后一行数据全部录入为空则删除该行
                bool FarEmpty = true;
                // The input row is dropped when columns 1 to 10 are blank; otherwise it is
                // validated like the others, and a failure aborts the save.
                int EndColIdx =CWorkDateColIdx +9;
                if (m_CurWorkFaceInfo.WorkFaceType == EnumWorkFaceType.CoalWorkFace)
                    EndColIdx = CWorkDateColIdx + 9;

                for (int i = 1; i <= EndColIdx; i++)
                {
                    FlexCell.Cell pCell = InputGrid.Cell(InputGrid.Rows - 1, i);
                    if (string.IsNullOrEmpty(pCell.Text) == false)
                    {
                        FarEmpty = false;
                        break;
                    }
                }
                if (FarEmpty == true) InputGrid.Rows = InputGrid.Rows - 1;
                else
                {
                    pBoreInfo = ValidateOneBoreRow(InputGrid.Rows - 1, true, true, out UpdateType);
                    if (pBoreInfo != null)
                    {
                        if (m_UpdateBoreInfoList.ContainsKey(pBoreInfo.BoreNum) == false && UpdateType != EnumBoreUpdateType.NotUpdate)
                        {
                            //本次待更新
                            m_UpdateBoreInfoList.Add(pBoreInfo.BoreNum, new KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>(UpdateType, pBoreInfo));
                        }
                        else if (UpdateType != EnumBoreUpdateType.NotUpdate)
                        {
                            m_UpdateBoreInfoList[pBoreInfo.BoreNum] = new KeyValuePair<EnumBoreUpdateType, WorkFaceBoreInfo>(UpdateType, pBoreInfo);
                        }
                        
                    }
                    else return;
                }
                
                // A database failure has already been shown inside; the owner is notified only
                // after a full save.
                if (SaveUpdatedBoreInfo() == false) return;
                
                
                RequestWorkFaceStatusUpdate();
                // The sketch is redrawn with the parameterless ReDrawMap after saving.
                BoreSketchCtrl.ReDrawMap();
            }
            catch (Exception ex)
            {
                MessageBox.Show("在保存突出预测效检钻孔过程中发生错误:" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }          	
        }
        /// <summary>
        /// 工作面突出预测钻孔参数表取消事件响应方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbCancel_Click(object sender, EventArgs e)
        {
            // Empties the sheet and both lists and returns to the idle toolbar, which re-enables
            // Open. The current face and group fields keep their values.
            InputGrid.Rows = CStartBoreRowIdx;
            InputGrid.Cell(1, 1).Text = "";
            m_ExistsBoreInfoList = new SortedList<int, WorkFaceBoreInfo>();
            m_UpdateBoreInfoList.Clear();
            UpdateUICtrlStatus(false);
            BoreSketchCtrl.ClearBoreSketchMap();
        }
        /// <summary>
        /// 工作面突出预测钻孔参数表打印设置事件响应方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPrintSet_Click(object sender, EventArgs e)
        {
            // Print set-up, print and preview act directly on the grid as shown, including its
            // title and input row.
            InputGrid.ShowPageSetupDialog();
        }
        /// <summary>
        /// 工作面突出预测钻孔参数表打印事件响应方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            InputGrid.Print();
        }
        /// <summary>
        /// 工作面突出预测钻孔参数表打印预览事件响应方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbPreview_Click(object sender, EventArgs e)
        {
            InputGrid.PrintPreview();
        }
        /// <summary>
        /// 工作面突出预测钻孔参数表导出事件响应方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            try
            {
                FlexCell.Cell pCell = InputGrid.Cell(1, 1);               
                string Title = pCell.Text;
                // The title in cell (1,1) is the suggested file name; filter index 1 exports Excel
                // and any other index exports PDF. Cancelling the dialog or any export error ends
                // quietly.
                SaveFileDialog pSaveDlg = new SaveFileDialog();
                pSaveDlg.CheckFileExists = false;
                pSaveDlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
                pSaveDlg.Filter = "Excel文件(*.xls)|*.xls|Adobe PDF文件(*.pdf)|*.pdf";
                pSaveDlg.FilterIndex = 1;
                pSaveDlg.FileName = Title;
                pSaveDlg.Title = "导出" + this.Text;
                if (pSaveDlg.ShowDialog() != DialogResult.OK) return;
                if (pSaveDlg.FilterIndex == 1)
                {
                    InputGrid.ExportToExcel(pSaveDlg.FileName,false, false);
                }
                else
                    InputGrid.ExportToPDF(pSaveDlg.FileName);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which offers to save pending changes.
            Close();
        }
        #endregion

        private void spcRight_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Splitter moves and resizes redraw the sketch from saved and pending holes so it fits
            // the new panel size; before a face is opened the merged list is empty.
            SortedList<int, WorkFaceBoreInfo> pList = GetCurrentBoreInfoList();
            BoreSketchCtrl.ReDrawMap(pList);
        }

        private void spcRight_SizeChanged(object sender, EventArgs e)
        {
            SortedList<int, WorkFaceBoreInfo> pList = GetCurrentBoreInfoList();
            BoreSketchCtrl.ReDrawMap(pList);
        }



    }
}
