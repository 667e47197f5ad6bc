/*
 * Shows every coal face and heading face from the database in one ListView and keeps the rows
 * current as status-update events arrive from the client proxy. InitWorkFaceStatusInfoCtrl must be
 * called once before use: it creates the operation-log dictionary, reads both ID tables into the
 * ArrayLists, subscribes to the proxy event, and builds the columns and rows. Each event is
 * marshalled onto the UI thread, written to the red message label, stored in the log dictionary,
 * and then either rewrites the matching row or appends a new one. The first letter of the face
 * code picks the coal path ('M') or the heading path ('J' or 'S'). Context-menu handlers reload
 * all rows or one row, a double-click opens a detail dialog, and clicking the message label opens
 * the recent-operation log built from the same dictionary.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.WFPClient
{
    public partial class WorkFaceStatusInfoUIControl : UserControl
    {
        #region 变量

        /// <summary>
        /// 采煤工作面ID集合
        /// </summary>
        ArrayList m_AllCoalFaceID = new ArrayList();

        /// <summary>
        /// 掘进工作面
        /// </summary>
        ArrayList m_AllDugFaceID = new ArrayList();

        /// <summary>
        /// 所有工作面ID集合
        /// </summary>
        ArrayList m_AllWorkFaceID = new ArrayList();

        /// <summary>
        /// 客户端代理
        /// </summary>
        WFPClientProxy m_WFPClientProxy = null;

        /// <summary>
        /// 当前工作面的操作日志表
        /// </summary>
        Dictionary<WorkFaceStatusUpdateArgs, WFPListenerBase> m_DicWorkFaceOpLog = null;

        #endregion

        /// <summary>
        /// 工作面状态信息控件
        /// </summary>
        public WorkFaceStatusInfoUIControl()
        {
            // InitializeComponent sets both message labels to the placeholder text "ShowMessage".
            // The lines below blank them so nothing shows until the first status event writes the
            // label.
            InitializeComponent();
            // Only lblShowMessage stays visible; it is the red label whose Click opens the
            // operation-log window, and lblShowMessageT stays hidden.
            this.lblShowMessage.Visible = true;
            this.lblShowMessageT.Visible = false;
            this.lblShowMessage.Text = string.Empty;
            this.lblShowMessageT.Text = string.Empty;
        }

        /// <summary>
        /// 初始化控制器
        /// </summary>
        /// <param name="CurWFPClientProxy"></param>
        public void InitWorkFaceStatusInfoCtrl(WFPClientProxy CurWFPClientProxy)
        {
            // Order matters here. The dictionary must exist before the event is wired, because the
            // handler adds to it. The ID lists must be filled before LoadAllWorkFaceIDToListView
            // reads them. Any exception is swallowed, so a failure leaves the control partly set
            // up with no message.
            try
            {
                // Each call replaces the log with an empty one, so the operation-log window only
                // sees events received after the latest initialisation.
                m_DicWorkFaceOpLog = new Dictionary<WorkFaceStatusUpdateArgs, WFPListenerBase>();
                //获取所有工作面ID集合
                GetAllWorkFaceID();
                m_WFPClientProxy = CurWFPClientProxy;
                // Calling this method again adds a second handler, so every event would be
                // processed twice. It would also add a second set of five columns.
                m_WFPClientProxy.OnWorkFaceStatusUpdate += new WorkFaceStatusUpdateDelegate(m_WFPClientProxy_OnWorkFaceStatusUpdate);
                //加载所有工作面ID集合到控件集合中
                LoadAllWorkFaceIDToListView();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 工作面状态更新改变事件
        /// </summary>
        /// <param name="sender"></param>
        private void m_WFPClientProxy_OnWorkFaceStatusUpdate(object sender, WorkFaceStatusUpdateArgs Args)
        {
            // The proxy may raise this event from a non-UI thread. Invoke runs the handler on the
            // control's thread and blocks the caller until it finishes. If the control has no
            // window handle yet, Invoke throws and the event is dropped by the catch.
            try
            {
                // The delegate's (object, WorkFaceStatusUpdateArgs) signature selects the
                // two-argument overload of LoadOneWorkFaceIDToList, not the WorkFaceBaseInfo
                // overload.
                LoadWorkFaceStatusDelegate myDele = LoadOneWorkFaceIDToList;
                //在界面线程上调用
                this.Invoke(myDele, sender, Args);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 加载单个工作面ID到List工作面状态中
        /// </summary>
        /// <param name="pWorkFaceStateUpDateArgs"></param>
        private void LoadOneWorkFaceIDToList(object sender, WorkFaceStatusUpdateArgs pWorkFaceStateUpDateArgs)
        {
            // Runs on the UI thread for each event, in three steps: set the message text, record
            // the event in the log, then change the list. Any exception ends the method silently,
            // so a failure in an early step skips the later ones.
            try
            {
                WorkFaceBaseInfo pWorkFaceBaseInfo = pWorkFaceStateUpDateArgs.WorkFaceBaseInfo;
                // The sender is expected to be the listener that produced the event. Its
                // UserLoginID names the user in the message text.
                WFPListenerBase oWFPListenerBase = sender as WFPListenerBase;
                //添加记录到工作面操作信息承载字典
                switch (pWorkFaceStateUpDateArgs.WorkFaceStatusUpdateType)
                {
                    // Each message has the form send time (year, month, day, hour, minute with
                    // Chinese unit characters), then the quoted login ID, the quoted face name,
                    // and an action phrase. This case's phrase means new footage was entered.
                    case EnumWorkFaceStatusUpdateType.WorkFaceEffectiveCheckIndexAdded:
                        lblShowMessage.Text = pWorkFaceStateUpDateArgs.SendTime.ToString("yyyy年MM月dd日HH点mm分") + "\"" + oWFPListenerBase.UserLoginID + "\"" + "在工作面:\"" + pWorkFaceBaseInfo.WorkFaceName + "\"" + "录入了新的进尺";
                        break;
                    case EnumWorkFaceStatusUpdateType.WorkFaceCreated:
                        lblShowMessage.Text = pWorkFaceStateUpDateArgs.SendTime.ToString("yyyy年MM月dd日HH点mm分") + "\"" + oWFPListenerBase.UserLoginID + "\"" + "创建了工作面:\"" + pWorkFaceBaseInfo.WorkFaceName + "\"";
                        break;
                    case EnumWorkFaceStatusUpdateType.CoalFeceDrillingCreated:
                        lblShowMessage.Text = pWorkFaceStateUpDateArgs.SendTime.ToString("yyyy年MM月dd日HH点mm分") + "\"" + oWFPListenerBase.UserLoginID + "\"" + "在工作面:\"" + pWorkFaceBaseInfo.WorkFaceName + "\"" + "新建了钻孔";
                        break;
                    case EnumWorkFaceStatusUpdateType.CoalFeceIndexAdded:
                        lblShowMessage.Text = pWorkFaceStateUpDateArgs.SendTime.ToString("yyyy年MM月dd日HH点mm分") + "\"" + oWFPListenerBase.UserLoginID + "\"" + "在工作面:\"" + pWorkFaceBaseInfo.WorkFaceName + "\"" + "定义了指标";
                        break;
                    case EnumWorkFaceStatusUpdateType.CoalFeceIndexAdded_WarningHasBuild:
                        lblShowMessage.Text = pWorkFaceStateUpDateArgs.SendTime.ToString("yyyy年MM月dd日HH点mm分") + "\"" + oWFPListenerBase.UserLoginID + "\"" + "在工作面:\"" + pWorkFaceBaseInfo.WorkFaceName + "\"" + "录入了指标并预警";
                        break;
                    case EnumWorkFaceStatusUpdateType.CoalFeceIndexAdded_WarningHasNOTBuild:
                        lblShowMessage.Text = pWorkFaceStateUpDateArgs.SendTime.ToString("yyyy年MM月dd日HH点mm分") + "\"" + oWFPListenerBase.UserLoginID + "\"" + "在工作面:\"" + pWorkFaceBaseInfo.WorkFaceName + "\"" + "录入了指标但未预警";
                        break;
                    // Update types not listed leave the label showing the previous message, but
                    // are still logged and can still change the list below.
                    default:
                        break;
                }
                // Dictionary.Add throws when an equal key is already present. The catch then ends
                // the method, so that event changes neither the log nor the list.
                m_DicWorkFaceOpLog.Add(pWorkFaceStateUpDateArgs, sender as WFPListenerBase);
                // The first character of the trimmed, upper-cased code chooses the face kind. An
                // empty code makes index 0 throw, which the catch absorbs.
                char[] chArrayWorkFaceID = pWorkFaceBaseInfo.WorkFaceCode.ToUpper().Trim().ToCharArray();
                // Every update type except WorkFaceCreated and the type whose underlying value is
                // 1000 refreshes an existing row. The 1000 type reaches neither branch, so it only
                // sets the message and the log.
                if (
                    pWorkFaceStateUpDateArgs.WorkFaceStatusUpdateType != EnumWorkFaceStatusUpdateType.WorkFaceCreated
                    &&
                    (int)pWorkFaceStateUpDateArgs.WorkFaceStatusUpdateType != 1000
                   )
                {
                    // 'M' codes are handled as coal faces, matching the CoalFaceStatusInfo built
                    // below.
                    if (chArrayWorkFaceID[0] == 'M')
                    {
                        //在列表空间中修改工作面状态
                        ListViewItem liWorkFace = new ListViewItem(pWorkFaceBaseInfo.WorkFaceCode);//工作面编码的Item
                        ListViewItem liWorkFaceTemp = new ListViewItem();
                        int liIndex = -1;
                        // Linear scan comparing the row's first-column text with the code. When
                        // several rows share the code, the last one found wins.
                        for (int i = 0; i < this.lstbAllWorkFace.Items.Count; i++)
                        {
                            liWorkFaceTemp = this.lstbAllWorkFace.Items[i];
                            if (liWorkFace.Text == liWorkFaceTemp.Text)
                            {
                                liIndex = i;
                            }
                        }
                        // An update for a code with no row returns here without adding one; only
                        // WorkFaceCreated events add rows.
                        if (liIndex < 0) return;
                        ListViewItem l1 = this.lstbAllWorkFace.Items[liIndex];
                        //修改工作面状态信息
                        //1取得工作面信息
                        //  工作面编码
                        string pWorkFaceCode = pWorkFaceBaseInfo.WorkFaceCode;
                        //工作面基础信息对象
                        WorkFaceBaseInfo pWorkFaceBaseInfoTemp = new WorkFaceBaseInfo(pWorkFaceCode);
                        //采煤工作面状态对象
                        CoalFaceStatusInfo oCoalFaceStatusInfo = new CoalFaceStatusInfo(pWorkFaceBaseInfoTemp);
                        // The status object comes from a fresh WorkFaceBaseInfo built from the
                        // code alone, not from the event's copy. The row therefore shows whatever
                        // that constructor loads for the code.
                        string p1 = oCoalFaceStatusInfo.WorkFaceBaseInfo.WorkFaceName;
                        //2修改编辑框中的项值
                        l1.SubItems[1].Text = GetWorkFaceTypeName(oCoalFaceStatusInfo.WorkFaceBaseInfo.WorkFaceType);
                        // Subitem indexes 1 to 4 follow the column order built in
                        // LoadAllWorkFaceIDToListView: type, name, state, suggestion. A row with
                        // fewer subitems would throw here.
                        l1.SubItems[2].Text = p1;
                        l1.SubItems[3].Text = GetInteriorStateNameWorkFaceInteriorState(oCoalFaceStatusInfo.WorkFaceInteriorStatus);
                        l1.SubItems[4].Text = GetSuggestByWorkFaceInteriorState(oCoalFaceStatusInfo.WorkFaceInteriorStatus);
                        //3刷新列表框
                        this.lstbAllWorkFace.Refresh();
                    }
                    // 'J' and 'S' codes use the heading-face status object. A code starting with
                    // any other letter matches neither block and leaves the list unchanged.
                    if (chArrayWorkFaceID[0] == 'J' || chArrayWorkFaceID[0] == 'S')
                    {
                        //在列表空间中修改工作面状态信息
                        //1寻找状态变化的工作面pWorkFaceBaseInfo.WorkFaceID
                        ListViewItem liWorkFace = new ListViewItem(pWorkFaceBaseInfo.WorkFaceCode);//工作面编码的Item
                        ListViewItem liWorkFaceTemp = new ListViewItem();
                        int liIndex = -1;
                        for (int i = 0; i < this.lstbAllWorkFace.Items.Count; i++)
                        {
                            liWorkFaceTemp = this.lstbAllWorkFace.Items[i];
                            if (liWorkFace.Text == liWorkFaceTemp.Text)
                            {
                                liIndex = i;
                            }
                        }
                        if (liIndex < 0) return;
                        ListViewItem l1 = this.lstbAllWorkFace.Items[liIndex];
                        //修改工作面状态信息
                        //1取得工作面信息
                        //  工作面编码
                        string pWorkFaceCode = pWorkFaceBaseInfo.WorkFaceCode;
                        //工作面基础信息对象
                        WorkFaceBaseInfo pWorkFaceBaseInfoTemp = new WorkFaceBaseInfo(pWorkFaceCode);
                        //掘进工作面状态对象
                        DugFaceStatusInfo oDugFaceStatusInfo = new DugFaceStatusInfo(pWorkFaceBaseInfoTemp);
                        // As in the coal branch, the status is rebuilt from the code rather than
                        // taken from the event.
                        string p1 = oDugFaceStatusInfo.WorkFaceBaseInfo.WorkFaceName;
                        //2修改编辑框中的项值
                        l1.SubItems[1].Text = GetWorkFaceTypeName(oDugFaceStatusInfo.WorkFaceBaseInfo.WorkFaceType);
                        l1.SubItems[2].Text = p1;
                        l1.SubItems[3].Text = GetInteriorStateNameWorkFaceInteriorState(oDugFaceStatusInfo.WorkFaceInteriorStatus);
                        l1.SubItems[4].Text = GetSuggestByWorkFaceInteriorState(oDugFaceStatusInfo.WorkFaceInteriorStatus);
                        //3刷新列表框
                        this.lstbAllWorkFace.Refresh();
                    }
                }
                else if (pWorkFaceStateUpDateArgs.WorkFaceStatusUpdateType == EnumWorkFaceStatusUpdateType.WorkFaceCreated)
                {
                    // A created coal face gets a new row appended at the end. There is no check
                    // for an existing row with the same code, so a repeated creation event gives a
                    // second row.
                    if (chArrayWorkFaceID[0] == 'M')
                    {
                        //修改工作面状态信息
                        //1取得工作面信息
                        //  工作面编码
                        string pWorkFaceCode = pWorkFaceBaseInfo.WorkFaceCode;
                        //2在列表空间中增加一枚列表项信息-工作面编码
                        ListViewItem l1 = new ListViewItem(pWorkFaceCode);
                        //工作面基础信息对象
                        WorkFaceBaseInfo pWorkFaceBaseInfoTemp = pWorkFaceStateUpDateArgs.WorkFaceBaseInfo;
                        //采煤工作面状态对象
                        CoalFaceStatusInfo oCoalFaceStatusInfo = new CoalFaceStatusInfo(pWorkFaceBaseInfoTemp);
                        // Unlike the update path, this builds the status from the WorkFaceBaseInfo
                        // carried by the event.
                        string p1 = oCoalFaceStatusInfo.WorkFaceBaseInfo.WorkFaceName;
                        //3修改编辑框中的项值
                        l1.SubItems.Add(GetWorkFaceTypeName(oCoalFaceStatusInfo.WorkFaceBaseInfo.WorkFaceType));
                        l1.SubItems.Add(p1);
                        l1.SubItems.Add(GetInteriorStateNameWorkFaceInteriorState(oCoalFaceStatusInfo.WorkFaceInteriorStatus));
                        l1.SubItems.Add(GetSuggestByWorkFaceInteriorState(oCoalFaceStatusInfo.WorkFaceInteriorStatus));
                        //4刷新列表框
                        this.lstbAllWorkFace.Items.Add(l1);
                        // Subitems are added in the same order as the columns, so the new row
                        // lines up with the rows from the initial load.
                        this.lstbAllWorkFace.Refresh();
                    }
                    // A created heading face ('J' or 'S') is appended in the same way with a
                    // DugFaceStatusInfo. Other first letters add nothing.
                    if (chArrayWorkFaceID[0] == 'J' || chArrayWorkFaceID[0] == 'S')
                    {
                        //修改工作面状态信息
                        //1取得工作面信息
                        //  工作面编码
                        string pWorkFaceCode = pWorkFaceBaseInfo.WorkFaceCode;
                        //2在列表空间中增加一枚列表项信息-工作面编码
                        ListViewItem l1 = new ListViewItem(pWorkFaceCode);
                        //工作面基础信息对象
                        WorkFaceBaseInfo pWorkFaceBaseInfoTemp = pWorkFaceStateUpDateArgs.WorkFaceBaseInfo;
                        //掘进工作面状态对象
                        DugFaceStatusInfo oDugFaceStatusInfo = new DugFaceStatusInfo(pWorkFaceBaseInfoTemp);
                        string p1 = oDugFaceStatusInfo.WorkFaceBaseInfo.WorkFaceName;
                        //3修改编辑框中的项值
                        l1.SubItems.Add(GetWorkFaceTypeName(oDugFaceStatusInfo.WorkFaceBaseInfo.WorkFaceType));
                        l1.SubItems.Add(p1);
                        l1.SubItems.Add(GetInteriorStateNameWorkFaceInteriorState(oDugFaceStatusInfo.WorkFaceInteriorStatus));
                        l1.SubItems.Add(GetSuggestByWorkFaceInteriorState(oDugFaceStatusInfo.WorkFaceInteriorStatus));
                        //4刷新列表框
                        this.lstbAllWorkFace.Items.Add(l1);
                        this.lstbAllWorkFace.Refresh();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 加载单个工作面实体到List工作面状态中
        /// </summary>
        /// <param name="pWorkFaceBaseInfo"></param>
        private void LoadOneWorkFaceIDToList(WorkFaceBaseInfo pWorkFaceBaseInfo)
        {
            // Used by the "reload current face" menu item. It refreshes one existing row from the
            // database without an event, so it never touches the message label or the operation
            // log.
            try
            {
                // Same first-letter dispatch as the event path. An empty code throws at index 0
                // and is swallowed.
                char[] chArrayWorkFaceID = pWorkFaceBaseInfo.WorkFaceCode.ToUpper().Trim().ToCharArray();
                if (chArrayWorkFaceID[0] == 'M')
                {
                    //在列表空间中修改工作面状态
                    ListViewItem liWorkFace = new ListViewItem(pWorkFaceBaseInfo.WorkFaceCode);//工作面编码的Item
                    ListViewItem liWorkFaceTemp = new ListViewItem();
                    int liIndex = 0;
                    // The scan keeps the index of the last row whose first-column text equals the
                    // code.
                    for (int i = 0; i < this.lstbAllWorkFace.Items.Count; i++)
                    {
                        liWorkFaceTemp = this.lstbAllWorkFace.Items[i];
                        if (liWorkFace.Text == liWorkFaceTemp.Text)
                        {
                            liIndex = i;
                        }
                    }
                    ListViewItem l1 = this.lstbAllWorkFace.Items[liIndex];
                    //修改工作面状态信息
                    //1取得工作面信息
                    //  工作面编码
                    string pWorkFaceCode = pWorkFaceBaseInfo.WorkFaceCode;
                    //工作面基础信息对象
                    WorkFaceBaseInfo pWorkFaceBaseInfoTemp = new WorkFaceBaseInfo(pWorkFaceCode);
                    //采煤工作面状态对象
                    CoalFaceStatusInfo oCoalFaceStatusInfo = new CoalFaceStatusInfo(pWorkFaceBaseInfoTemp);
                    string p1 = oCoalFaceStatusInfo.WorkFaceBaseInfo.WorkFaceName;
                    //2修改编辑框中的项值
                    l1.SubItems[1].Text = GetWorkFaceTypeName(oCoalFaceStatusInfo.WorkFaceBaseInfo.WorkFaceType);
                    l1.SubItems[2].Text = p1;
                    l1.SubItems[3].Text = GetInteriorStateNameWorkFaceInteriorState(oCoalFaceStatusInfo.WorkFaceInteriorStatus);
                    l1.SubItems[4].Text = GetSuggestByWorkFaceInteriorState(oCoalFaceStatusInfo.WorkFaceInteriorStatus);
                    //3刷新列表框
                    this.lstbAllWorkFace.Refresh();
                }
                // Heading faces ('J' or 'S') refresh through DugFaceStatusInfo.
                if (chArrayWorkFaceID[0] == 'J' || chArrayWorkFaceID[0] == 'S')
                {
                    //在列表空间中修改工作面状态信息
                    //1寻找状态变化的工作面pWorkFaceBaseInfo.WorkFaceID
                    ListViewItem liWorkFace = new ListViewItem(pWorkFaceBaseInfo.WorkFaceCode);//工作面编码的Item
                    ListViewItem liWorkFaceTemp = new ListViewItem();
                    int liIndex = 0;
                    for (int i = 0; i < this.lstbAllWorkFace.Items.Count; i++)
                    {
                        liWorkFaceTemp = this.lstbAllWorkFace.Items[i];
                        if (liWorkFace.Text == liWorkFaceTemp.Text)
                        {
                            liIndex = i;
                        }
                    }
                    ListViewItem l1 = this.lstbAllWorkFace.Items[liIndex];
                    //修改工作面状态信息
                    //1取得工作面信息
                    //  工作面编码
                    string pWorkFaceCode = pWorkFaceBaseInfo.WorkFaceCode;
                    //工作面基础信息对象
                    WorkFaceBaseInfo pWorkFaceBaseInfoTemp = new WorkFaceBaseInfo(pWorkFaceCode);
                    //掘进工作面状态对象
                    DugFaceStatusInfo oDugFaceStatusInfo = new DugFaceStatusInfo(pWorkFaceBaseInfoTemp);
                    string p1 = oDugFaceStatusInfo.WorkFaceBaseInfo.WorkFaceName;
                    //2修改编辑框中的项值
                    l1.SubItems[1].Text = GetWorkFaceTypeName(oDugFaceStatusInfo.WorkFaceBaseInfo.WorkFaceType);
                    l1.SubItems[2].Text = p1;
                    l1.SubItems[3].Text = GetInteriorStateNameWorkFaceInteriorState(oDugFaceStatusInfo.WorkFaceInteriorStatus);
                    l1.SubItems[4].Text = GetSuggestByWorkFaceInteriorState(oDugFaceStatusInfo.WorkFaceInteriorStatus);
                    //3刷新列表框
                    this.lstbAllWorkFace.Refresh();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 解析输入的工作面建议字符串
        /// </summary>
        /// <param name="pEnumWorkFaceInteriorState"></param>
        private string GetSuggestByWorkFaceInteriorState(EnumWorkFaceInteriorStatus pEnumWorkFaceInteriorState)
        {
            // Maps each interior status to the advice shown in the last column. It tests values
            // one at a time and returns on the first match.
            try
            {
                string sChn = string.Empty;
                //工作面设计完成，建议定义工作面指标
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.HasDesigned)
                {
                    // Designed but not started: the anti-outburst department may define prediction
                    // indexes or enter the construction log.
                    sChn = "防突部门可以定义工作面预测指标，或录入施工日志";
                    return sChn;
                }
                //工作面施工，建议定义工作面指标
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.HasSchematized)
                {
                    sChn = "防突部门应立即定义工作面预测指标";
                    return sChn;
                }
                //工作面施工，建议新建钻孔
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.HasDrillConsuction)
                {
                    sChn = "防突部门应新建钻孔";
                    return sChn;
                }
                //工作面施工，建议录入钻孔指标
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.DrillCreated)
                {
                    // Drill created: the department should enter the drill's prediction indexes.
                    sChn = "防突部门应录入钻孔预测指标";
                    return sChn;
                }
                //工作面施工，建议预警
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.KeyIndexHasBuild)
                {
                    // Indexes entered: the user is told to open the face, where the system offers
                    // to run the warning on existing data.
                    sChn = "防突部门应打开相应工作面，系统会提示对已有数据执行预警";
                    return sChn;
                }
                //工作面施工，进入之前状态
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.WarningHasBuild)
                {
                    sChn = "生产部门可以录入新进尺，防突队也可以录入效检孔，二者间没有强制约束";
                    return sChn;
                }
                //建议录入效检工作面
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.DrillHasCreated)
                {
                    // DrillHasCreated and IndexAreadlyed give the same advice: no new footage
                    // until this cycle's check indexes are entered and the check prediction is
                    // run.
                    sChn = "生产部门不能再录入新循环进尺，必须等待防突队录入本循环效检指标数据，并执行效检预测后，才能录入新循环进尺";
                    return sChn;
                }
                //建议对效检工作面录入效检指标
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.IndexAreadlyed)
                {
                    sChn = "生产部门不能再录入新循环进尺，必须等待防突队录入本循环效检指标数据，并执行效检预测后，才能录入新循环进尺";
                    return sChn;
                }
                //建议录入新循环进尺
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.IsPredicted)
                {
                    // IsPredicted lets production enter the next cycle's footage.
                    sChn = "生产部门可以录入新循环的进尺，进入下一个循环";
                    return sChn;
                }
                // UnKnown gives the text for "unknown". Any other status value returns an empty
                // string, so the cell shows blank.
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.UnKnown)
                {
                    sChn = "未知";
                    return sChn;
                }
                else return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 取得工作面类型字符串表示
        /// </summary>
        /// <param name="pEnumWorkFaceType"></param>
        /// <returns></returns>
        private string GetWorkFaceTypeName(EnumWorkFaceType pEnumWorkFaceType)
        {
            // Drivage1 maps to coal-roadway heading, Drivage2 to crosscut heading, CoalFace to
            // coal face, and UnKnown to "unknown type". Any other value gives an empty string.
            string sChn = string.Empty;
            if (pEnumWorkFaceType == EnumWorkFaceType.Drivage1) { sChn = "煤巷掘进面"; return sChn; }
            else if (pEnumWorkFaceType == EnumWorkFaceType.Drivage2) { sChn = "石门掘进面"; return sChn; }
            else if (pEnumWorkFaceType == EnumWorkFaceType.CoalFace) { sChn = "采煤面"; return sChn; }
            else if (pEnumWorkFaceType == EnumWorkFaceType.UnKnown) { sChn = "未知类型"; return sChn; }
            else return sChn;
        }

        /// <summary>
        /// 取得工作面内部状态名枚举变量值
        /// </summary>
        /// <param name="pEnumWorkFaceInteriorState"></param>
        /// <returns></returns>
        private string GetInteriorStateNameWorkFaceInteriorState(EnumWorkFaceInteriorStatus pEnumWorkFaceInteriorState)
        {
            // Gives the state-column text for each interior status. Read in order, the cases
            // follow one working cycle, from design through drilling, indexes and prediction to
            // the check prediction.
            try
            {
                string sChn = string.Empty;
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.HasDesigned)
                {
                    sChn = "设计完成未施工";
                    return sChn;
                }
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.HasSchematized)
                {
                    sChn = "已经开始施工但是未定预警指标";
                    return sChn;
                }
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.HasDrillConsuction)
                {
                    sChn = "已经录入施工日志但本循环未录入钻孔";
                    return sChn;
                }
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.DrillCreated)
                {
                    sChn = "本循环已经录入钻孔，但未录入指标";
                    return sChn;
                }
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.KeyIndexHasBuild)
                {
                    sChn = "本循环已经录入指标但未执行预测";
                    return sChn;
                }
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.WarningHasBuild)
                {
                    sChn = "本循环已经执行预测";
                    return sChn;
                }
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.DrillHasCreated)
                {
                    // DrillHasCreated means the cycle was predicted and check holes were made, but
                    // their indexes are not yet entered.
                    sChn = "本循环已经执行预测，新建了效检孔，但未录入效检指标";
                    return sChn;
                }
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.IndexAreadlyed)
                {
                    sChn = "本循环已经执行预测，新建了效检孔，并录入效检指标，但未执行效检预测";
                    return sChn;
                }
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.IsPredicted)
                {
                    sChn = "本循环已经执行了效检预测";
                    return sChn;
                }
                // The UnKnown and fall-through rules are the same as in
                // GetSuggestByWorkFaceInteriorState: "unknown" text or an empty string.
                if (pEnumWorkFaceInteriorState == EnumWorkFaceInteriorStatus.UnKnown)
                {
                    sChn = "未知";
                    return sChn;
                }
                else return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 加载所有工作面ID到列表中
        /// </summary>
        private void LoadAllWorkFaceIDToListView()
        {
            // Columns are added here, not in the designer. That is why the full reload must clear
            // them first with ListView.Clear. The fixed widths total 1010 pixels against a
            // 529-pixel control, so the view scrolls horizontally.
            try
            {
                lstbAllWorkFace.View = View.Details;
                this.lstbAllWorkFace.Columns.Add("工作面ID");
                this.lstbAllWorkFace.Columns[0].Width = 100;
                this.lstbAllWorkFace.Columns.Add("工作面类型");
                this.lstbAllWorkFace.Columns[1].Width = 100;
                this.lstbAllWorkFace.Columns.Add("工作面名称");
                this.lstbAllWorkFace.Columns[2].Width = 100;
                this.lstbAllWorkFace.Columns.Add("工作面状态");
                this.lstbAllWorkFace.Columns[3].Width = 210;
                this.lstbAllWorkFace.Columns.Add("建议");
                this.lstbAllWorkFace.Columns[4].Width = 500;
                // Display order differs from column order: the name column (index 2) shows first,
                // then type, then the ID column (index 0). Subitem indexes elsewhere still use the
                // column order, not the display order.
                this.lstbAllWorkFace.Columns[0].DisplayIndex = 2;
                this.lstbAllWorkFace.Columns[1].DisplayIndex = 1;
                this.lstbAllWorkFace.Columns[2].DisplayIndex = 0;
                this.lstbAllWorkFace.Columns[3].DisplayIndex = 3;
                this.lstbAllWorkFace.Columns[4].DisplayIndex = 4;
                //采煤工作面
                for (int i = 0; i < m_AllCoalFaceID.Count; i++)
                {
                    // Coal faces are listed first, in the descending ID order of the query. Each
                    // ID is loaded into a CoalFaceStatusInfo, and the row's first-column text,
                    // used later to match events, comes from its WorkFaceBaseInfo.WorkFaceCode.
                    string pWorkFaceCode = m_AllCoalFaceID[i].ToString();
                    WorkFaceBaseInfo oWorkFaceBaseInfoTemp = new WorkFaceBaseInfo(pWorkFaceCode);
                    CoalFaceStatusInfo oCoalFaceStatusInfo = new CoalFaceStatusInfo(oWorkFaceBaseInfoTemp);
                    ListViewItem liTemp = new ListViewItem(oCoalFaceStatusInfo.WorkFaceBaseInfo.WorkFaceCode);
                    liTemp.SubItems.Add(GetWorkFaceTypeName(oCoalFaceStatusInfo.WorkFaceBaseInfo.WorkFaceType));
                    liTemp.SubItems.Add(oCoalFaceStatusInfo.WorkFaceBaseInfo.WorkFaceName);
                    string p3ChnValue = GetInteriorStateNameWorkFaceInteriorState(oCoalFaceStatusInfo.WorkFaceInteriorStatus);
                    liTemp.SubItems.Add(p3ChnValue);
                    string p4ChnValue = GetSuggestByWorkFaceInteriorState(oCoalFaceStatusInfo.WorkFaceInteriorStatus);
                    liTemp.SubItems.Add(p4ChnValue);
                    this.lstbAllWorkFace.Items.Add(liTemp);
                }
                //掘进工作面
                for (int i = 0; i < m_AllDugFaceID.Count; i++)
                {
                    // Heading faces follow the coal rows in the same descending order, using
                    // DugFaceStatusInfo.
                    string pWorkFaceCode = m_AllDugFaceID[i].ToString();
                    WorkFaceBaseInfo oWorkFaceBaseInfoTemp = new WorkFaceBaseInfo(pWorkFaceCode);
                    DugFaceStatusInfo pDugFaceStatusInfo = new DugFaceStatusInfo(oWorkFaceBaseInfoTemp);
                    ListViewItem liTemp = new ListViewItem(pDugFaceStatusInfo.WorkFaceBaseInfo.WorkFaceCode);
                    liTemp.SubItems.Add(GetWorkFaceTypeName(pDugFaceStatusInfo.WorkFaceBaseInfo.WorkFaceType));
                    liTemp.SubItems.Add(pDugFaceStatusInfo.WorkFaceBaseInfo.WorkFaceName);
                    string p3ChnValue = GetInteriorStateNameWorkFaceInteriorState(pDugFaceStatusInfo.WorkFaceInteriorStatus);
                    liTemp.SubItems.Add(p3ChnValue);
                    string p4ChnValue = GetSuggestByWorkFaceInteriorState(pDugFaceStatusInfo.WorkFaceInteriorStatus);
                    liTemp.SubItems.Add(p4ChnValue);
                    this.lstbAllWorkFace.Items.Add(liTemp);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 取得所有工作面ID
        /// </summary>
        private void GetAllWorkFaceID()
        {
            // Appends IDs to the lists without clearing them first; callers that reload must clear
            // the lists. The table names come from ZipClassName layer names and are put into the
            // SQL text by concatenation. An exception stops all later steps, so a coal-query
            // failure also skips the heading query and the combined list.
            try
            {
                //获取工作面图层名称
                string pLayerName = ZipClassName.GetLayerFullName(EnumLayerName.ep_CoalFace);
                //构建SQL语句
                string sql = string.Empty;
                // Each query opens its own connection from the configured SDE connection string;
                // the using block closes it even if reading throws.
                using (SqlConnection myConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    //首先获取工作面ID集合（采煤面）
                    sql = "SELECT  CoalFaceID FROM  " + pLayerName + "  ORDER BY CoalFaceID DESC";
                    myConnection.Open();
                    SqlCommand myCommand = new SqlCommand(sql, myConnection);
                    // GetString(0) requires the ID column to be a non-null string. A NULL or a
                    // non-string value throws and ends the whole load.
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        //工作面ID
                        string st = myReader.GetString(0);
                        m_AllCoalFaceID.Add(st);
                    }
                    myReader.Close();
                    myConnection.Close();
                }
                //获取工作面图层名称
                string pLayerName1 = ZipClassName.GetLayerFullName(EnumLayerName.ep_DugFace);
                // The heading-face IDs are read the same way from the DugFace layer table.
                using (SqlConnection myConnection = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    //首先获取工作面ID集合（掘进面）
                    sql = "SELECT  DugFaceID FROM  " + pLayerName1 + "  ORDER BY DugFaceID DESC";
                    myConnection.Open();
                    SqlCommand myCommand = new SqlCommand(sql, myConnection);
                    SqlDataReader myReader = myCommand.ExecuteReader();
                    while (myReader.Read())
                    {
                        //工作面ID
                        string st = myReader.GetString(0);
                        m_AllDugFaceID.Add(st);
                    }
                    myReader.Close();
                    myConnection.Close();
                }
                // The combined list holds the coal IDs followed by the heading IDs, in the same
                // order as the rows.
                m_AllWorkFaceID.AddRange(m_AllCoalFaceID);
                m_AllWorkFaceID.AddRange(m_AllDugFaceID);
            }
            catch (System.Exception)
            {
            }
        }

        private void tsmiReLoadDataToList_Click(object sender, EventArgs e)
        {
            try
            {
                // ListView.Clear removes the columns as well as the items. The reload below then
                // adds exactly one set of columns again.
                lstbAllWorkFace.Clear();
                lstbAllWorkFace.Clear();
                // The ID lists must be emptied because GetAllWorkFaceID appends to them. Without
                // this, every reload would repeat each face. The operation log and the event
                // subscription are left as they are.
                m_AllCoalFaceID.Clear();
                m_AllDugFaceID.Clear();
                m_AllWorkFaceID.Clear();
                GetAllWorkFaceID();
                LoadAllWorkFaceIDToListView();
            }
            catch (System.Exception)
            {
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Blanks both message labels.
            lblShowMessage.Text = string.Empty;
            lblShowMessageT.Text = string.Empty;
        }

        private void tsmiReloadOneWorkFaceStaticInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, this empty item stays in place. Its empty Text fails the
                // check below, so the handler does nothing.
                ListViewItem iSelectCountTemp = new ListViewItem();
                // The designer sets MultiSelect to false, so at most one row is selected. Every
                // branch takes the first selected item.
                if (this.lstbAllWorkFace.SelectedItems.Count > 1)
                {
                    iSelectCountTemp = this.lstbAllWorkFace.SelectedItems[0];
                }
                else if (this.lstbAllWorkFace.SelectedItems.Count == 1)
                {
                    iSelectCountTemp = this.lstbAllWorkFace.SelectedItems[0];
                }
                if (this.lstbAllWorkFace.SelectedItems.Count > 1)
                {
                    iSelectCountTemp = this.lstbAllWorkFace.SelectedItems[0];
                }
                else if (this.lstbAllWorkFace.SelectedItems.Count == 1)
                {
                    iSelectCountTemp = this.lstbAllWorkFace.SelectedItems[0];
                }
                //该项非空
                if (iSelectCountTemp.Text != string.Empty)
                {
                    // The row's first-column text is the face code. The refresh still needs a row
                    // with that code to already be in the list.
                    string st = iSelectCountTemp.Text;
                    WorkFaceBaseInfo workFaceBaseInfo = new WorkFaceBaseInfo(st);
                    LoadOneWorkFaceIDToList(workFaceBaseInfo);
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void lstbAllWorkFace_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Same selection rule as the reload handler: an empty default item means a
                // double-click with no selection does nothing.
                ListViewItem iSelectCountTemp = new ListViewItem();
                if (this.lstbAllWorkFace.SelectedItems.Count > 1)
                {
                    iSelectCountTemp = this.lstbAllWorkFace.SelectedItems[0];
                }
                else if (this.lstbAllWorkFace.SelectedItems.Count == 1)
                {
                    iSelectCountTemp = this.lstbAllWorkFace.SelectedItems[0];
                }
                //该项非空
                if (iSelectCountTemp.Text != string.Empty)
                {
                    string st = iSelectCountTemp.Text;
                    WorkFaceBaseInfo workFaceBaseInfo = new WorkFaceBaseInfo(st);
                    // The dialog is chosen by the type that WorkFaceBaseInfo reports for the code,
                    // not by its first letter. CoalFace opens the coal dialog, Drivage1 and
                    // Drivage2 open the heading dialog, and any other type opens nothing.
                    if (workFaceBaseInfo.WorkFaceType == EnumWorkFaceType.CoalFace)
                    {
                        frmCoalFaceStatusInfo frmCoalFaceStatusInfoTemp = new frmCoalFaceStatusInfo(workFaceBaseInfo);
                        // ShowDialog is modal, so this handler waits here until the user closes
                        // the dialog.
                        frmCoalFaceStatusInfoTemp.ShowDialog(this);
                        frmCoalFaceStatusInfoTemp.StartPosition = FormStartPosition.CenterParent;
                        frmCoalFaceStatusInfoTemp.WindowState = FormWindowState.Normal;
                    }
                    else if (workFaceBaseInfo.WorkFaceType == EnumWorkFaceType.Drivage2 || workFaceBaseInfo.WorkFaceType == EnumWorkFaceType.Drivage1)
                    {
                        frmDugFaceStatusInfo frmDugFaceStatusInfoTemp = new frmDugFaceStatusInfo(workFaceBaseInfo);
                        // Heading faces of both drivage types share this dialog, which is given
                        // the same WorkFaceBaseInfo built from the code.
                        frmDugFaceStatusInfoTemp.ShowDialog(this);
                        frmDugFaceStatusInfoTemp.StartPosition = FormStartPosition.CenterParent;
                        frmDugFaceStatusInfoTemp.WindowState = FormWindowState.Normal;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Hands the shared log dictionary to the recent-operation window, so it lists every event
        /// recorded since the last initialisation. The parent form is the window that hosts this
        /// control.
        /// </summary>
        private void lblShowMessage_Click(object sender, EventArgs e)
        {
            //frmWorkFaceRecentOpLog正窗体弹出
            frmWorkFaceRecentOpLog.ShowMeForm(m_DicWorkFaceOpLog, this.ParentForm);
        }
    }
}
