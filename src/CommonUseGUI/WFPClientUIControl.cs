/*
 * Hosts the warning-server client panel: the caller must first call InitWFPClientUIControl, which
 * builds a WFPClientProxy, loads lookup tables from the SQL database, fills the two result lists
 * from stored history, and only then enables the group box that every public entry point checks.
 * The proxy raises login, notification, face-warning, map-update and gas-forecast events, often
 * off the UI thread, and the handlers marshal list and label updates back with Invoke. The tray
 * icon's Tag carries whatever the last balloon is about, so a balloon click opens either a chat
 * window or a result window. Chat state per remote user lives in m_ChatToOtherInfoList and
 * outlives the chat forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.ZipName;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ServerCommon;


namespace IXVOTEC.MSRP.WFPClient
{/// <summary>
    /// 客户端预警框架的图形交互类
    /// </summary>
    public partial class WFPClientUIControl : UserControl
    {
        /// <summary>
        /// Balloon titles; CServerChartTitle is used for messages from other clients and
        /// CServerNotifyTitle for messages from the server and for connection-state balloons.
        /// </summary>
        private const string CServerNotifyTitle = "MSRP预警服务器通知";
        private const string CServerResultTitle = "MSRP工作面预警结果";
        private const string CServerChartTitle = "MSRP聊天信息通知";
        //显示气泡信息的超时 1秒
        private const int CNotifyOrChartTipTimeout = 1000;
        //预警结果显示超时
        private const int CWFPResultTipTimeout = 100000;
        //查看最近多少天的预警结果
        private const int CViewLastDayResult = 5;

        /// <summary>
        /// 每个人的姓名，键为UserLoginID，值为UserName
        /// </summary>
        public static Dictionary<string, string> AllUserIDNameDict = new Dictionary<string, string>();

        #region 客户端变量
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Identity of this client, set by InitWFPClientUIControl or ReLoginWFPServer and passed to
        /// the WFPClientProxy constructor and to the history query.
        /// </summary>
        private string m_GroupCode = "";
        private string m_MineCode = "";
        private string m_UserLoginID = "";
        private SubSystemInfo m_CurSubSystemInfo = null;
        /// <summary>
        /// Set by InitWFPClientProxy and reset to null when that setup fails; most handlers return
        /// early or show an error while it is null or not logged in.
        /// </summary>
        private WFPClientProxy m_WFPClientProxy = null;
        /// <summary>
        /// 键为UserLoginID，值为聊天信息
        /// </summary>
        private Dictionary<string, WFPClientChatInfo> m_ChatToOtherInfoList = new Dictionary<string, WFPClientChatInfo>();
        /// <summary>
        /// Subsystem ID to caption map, refilled from the database by InitWFPClientProxy and used
        /// for the online-user list and the map-updated event.
        /// </summary>
        private Dictionary<short, string> m_SubSystemIDNameDict = new Dictionary<short, string>();
        /// <summary>
        /// 保存所有工作面的基础信息，键值为工作面编码,值为工作面基本信息,此数据查询至库，主要用来处理工作面名称显示
        /// </summary>
        private SortedList<int, WFPGuiBaseInfo> m_AllGuiInfoList = new SortedList<int, WFPGuiBaseInfo>();

        /// <summary>
        /// Cached tunnel line layer, looked up in m_pMap the first time a report is requested and
        /// reused for later reports.
        /// </summary>
        private IFeatureLayer m_pTunnFeatureLayer = null;
        #endregion
        /// <summary>
        /// 主地图
        /// </summary>
        private IMap m_pMap = null;
        /// <summary>
        /// The group box stays disabled until InitWFPClientUIControl runs, so the public login,
        /// logout and notify methods return early on a control that has not been initialised.
        /// </summary>
        public WFPClientUIControl()
        {
            InitializeComponent();
            grpWFPInfo.Enabled = false;
            // Replaces the designer's sample time text until the first warning result arrives.
            lblWFPResultUpdateTime.Text = "未知";
            ntfIconWFPClient.Visible = true;
        }

        /// <summary>
        /// 初始化客户端预警框架的图形
        /// </summary>
        /// <param name="MineCode">本人的矿代码</param>
        /// <param name="UserLoginID">本人的登录用户名</param>
        /// <param name="CurSubSystemInfo">本人所在子系统的基础信息</param>
        public void InitWFPClientUIControl(string GroupCode,string MineCode, string UserLoginID, SubSystemInfo CurSubSystemInfo,IMap pMap)
        {
            // The fields must be assigned before InitWFPClientProxy, because it reads them to
            // build the proxy; a null CurSubSystemInfo makes that setup throw and fail.
            m_GroupCode = GroupCode;
            m_MineCode = MineCode;
            m_UserLoginID = UserLoginID;
            m_CurSubSystemInfo = CurSubSystemInfo;
            m_pMap = pMap;
            // Loads unviewed face-warning history and stored gas-explosion results synchronously
            // on the calling thread, before the panel is enabled.
            InitWFPClientProxy();
            //显示未查看的预警结果信息
            LoadHistoryResultToListView(lvwWFPResultInfo);
            LoadGasExplosionResultHistoryResultToListView();

            // Enabling the group is the last step; LoginWFPServer, LogoutWFPServer,
            // ReLoginWFPServer, AdvanceWorkFace and NotifyMapUpdated all test grpWFPInfo.Enabled
            // first.
            grpWFPInfo.Enabled = true;
        }

        /// <summary>
        /// 与预警服务器连接，为与服务器进行数据交互做准备
        /// </summary>
        /// <returns></returns>
        public bool LoginWFPServer()
        {
            // Returns true once the asynchronous login has been started, not when it succeeds; the
            // outcome reaches the UI later through the OnClientLogin handler.
            try
            {
                // A proxy is rebuilt here if an earlier InitWFPClientProxy failed and left it
                // null.
                if (!grpWFPInfo.Enabled) return false;
                //先判断客户端是否已经登录了预警系统服务器
                if (m_WFPClientProxy == null)
                {
                    InitWFPClientProxy();
                }
                if (m_WFPClientProxy != null)
                {
                    // Removing the handler before adding it keeps exactly one subscription,
                    // because delegate removal matches by target and method even with a new
                    // delegate instance.
                    m_WFPClientProxy.OnSimpleNotifyArrive -= new SimpleNotifyEventHandler(CurWFPClientProxy_OnSimpleNotifyArrive);
                    m_WFPClientProxy.OnSimpleNotifyArrive += new SimpleNotifyEventHandler(CurWFPClientProxy_OnSimpleNotifyArrive);
                    // The login runs through the delegate's BeginInvoke on a thread-pool thread,
                    // so the UI thread is not blocked; no callback is passed and EndInvoke is
                    // never called.
                    LoginInOutServerDelegate LoginInOutMethod = new LoginInOutServerDelegate(m_WFPClientProxy.LoginWFPServer);
                    LoginInOutMethod.BeginInvoke(null, null);
                    return true;
                }
                else
                {
                    // Reached only when InitWFPClientProxy failed again; the connect button stays
                    // disabled.
                    btnWFPConnect.Enabled = false;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // On an exception the connect button is re-enabled so the user can retry, since
                // btnWFPConnect_Click disabled it before calling here.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                btnWFPConnect.Enabled = true;
                return false;
            }
        }

        /// <summary>
        /// Starts an asynchronous logout when logged in and returns true; otherwise returns false
        /// without contacting the server.
        /// </summary>
        public bool DisConnectWFPServer()
        {
            // When not logged in the button is re-enabled, but only if a proxy exists; with no
            // proxy it stays as it was.
            if (m_WFPClientProxy == null || !m_WFPClientProxy.IsLoginWFPServer)
            {
                if (m_WFPClientProxy != null) btnWFPConnect.Enabled = true;
                return false;
            }
            // Same fire-and-forget pattern as LoginWFPServer; the button state is refreshed later
            // by the proxy's events.
            LoginInOutServerDelegate LoginInOutMethod = new LoginInOutServerDelegate(m_WFPClientProxy.LogoutWFPServer);
            LoginInOutMethod.BeginInvoke(null, null);
            return true;
        }

        /// <summary>
        /// 与预警服务器断开连
        /// </summary>
        /// <returns></returns>
        public bool LogoutWFPServer()
        {
            // Unlike DisConnectWFPServer, this detaches all five proxy handlers and logs out
            // synchronously on the calling thread, so no further events reach this control.
            try
            {
                if (!grpWFPInfo.Enabled) return false;
                //先判断客户端是否已经登录了预警系统服务器
                if (m_WFPClientProxy != null)
                {
                    // Each handler is removed before LogoutWFPServer so events raised during
                    // logout are not delivered here.
                    m_WFPClientProxy.OnClientLogin -= new ClientLoginEventHandler(CurWFPClientProxy_OnClientLogin);
                    m_WFPClientProxy.OnSimpleNotifyArrive -= new SimpleNotifyEventHandler(CurWFPClientProxy_OnSimpleNotifyArrive);
                    m_WFPClientProxy.OnWorkFacePrewarninged -= new WorkFacePrewarningDelegate(CurWFPClientProxy_OnWorkFacePrewarninged);
                    m_WFPClientProxy.OnSdeMapLayerUpdated -= new MapHasUpdatedDelegate2(CurWFPClientProxy_OnSdeMapLayerUpdated);
                    m_WFPClientProxy.OnFaceGasExplodeForecast -= new IXVOTEC.MSRP.WFPCommon.FaceGasExplodeForecastDelegate(CurWFPClientProxy_OnFaceGasExplodeForecast);
                    m_WFPClientProxy.LogoutWFPServer();
                }
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// Replaces the stored identity and asks the existing proxy to log in again under it;
        /// nothing is done to the server if no proxy exists, yet true is returned.
        /// </summary>
        public bool ReLoginWFPServer(string GroupCode, string MineCode, string UserLoginID)
        {
            try
            {
                if (!grpWFPInfo.Enabled) return false;
                m_GroupCode = GroupCode;
                m_MineCode = MineCode;
                m_UserLoginID = UserLoginID;
                //先判断客户端是否已经登录了预警系统服务器
                if (m_WFPClientProxy != null)
                {
                    // Re-attaches the five handlers that LogoutWFPServer removed; these are plain
                    // additions with no prior removal.
                    m_WFPClientProxy.OnClientLogin += new ClientLoginEventHandler(CurWFPClientProxy_OnClientLogin);
                    m_WFPClientProxy.OnSimpleNotifyArrive += new SimpleNotifyEventHandler(CurWFPClientProxy_OnSimpleNotifyArrive);
                    m_WFPClientProxy.OnWorkFacePrewarninged += new WorkFacePrewarningDelegate(CurWFPClientProxy_OnWorkFacePrewarninged);
                    m_WFPClientProxy.OnSdeMapLayerUpdated += new MapHasUpdatedDelegate2(CurWFPClientProxy_OnSdeMapLayerUpdated);
                    m_WFPClientProxy.OnFaceGasExplodeForecast += new IXVOTEC.MSRP.WFPCommon.FaceGasExplodeForecastDelegate(CurWFPClientProxy_OnFaceGasExplodeForecast);
                    // The new group, mine and login ID are passed to the proxy explicitly, since
                    // the proxy was constructed with the old values.
                    m_WFPClientProxy.ReloginWFPServer(m_GroupCode, m_MineCode, m_UserLoginID);
                }
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 当采掘工进度调整时,把这一消息通知给预警服务器
        /// </summary>
        /// <param name="WorkFaceCode"></param>
        public void AdvanceWorkFace(string WorkFaceCode)
        {
            // Returns silently before initialisation; when initialised but not logged in, the user
            // gets an error message box instead.
            if (!grpWFPInfo.Enabled) return;
            // Sends a one-day-complete advance for the given work face code through the proxy.
            if (m_WFPClientProxy != null && m_WFPClientProxy.IsLoginWFPServer)
            {
                m_WFPClientProxy.AdvanceWorkFace(WorkFaceCode,EnumWorkFaceAdvanceType.AdvanceWorkFaceOneDayComplete);
            }
            else
                MessageBox.Show("还没有连接到工作面预警服务器", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// WillExit and IsNeedSnatchMap are forwarded to the server unchanged; when not logged in
        /// only an information message box is shown.
        /// </summary>
        public void NotifyMapUpdated(bool WillExit, bool IsNeedSnatchMap)
        {
            if (!grpWFPInfo.Enabled) return;
            if (m_WFPClientProxy != null && m_WFPClientProxy.IsLoginWFPServer)
            {
                m_WFPClientProxy.NotifyServerMapUpdated(WillExit,IsNeedSnatchMap);
            }
            else
                MessageBox.Show("还没有连接到工作面预警服务器,不能通知服务器地图已经更新", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #region public events

        /// <summary>
        /// Raised from CurWFPClientProxy_OnSdeMapLayerUpdated with user name and subsystem caption
        /// resolved from the lookup tables.
        /// </summary>
        public event ClientSdeMapLayerUpdatedDelegate OnSdeMapLayerUpdated;

        #endregion

        #region properties


        /// <summary>
        /// Browsable(false) hides these read-only runtime values from the designer's property grid.
        /// </summary>
        [Browsable(false)]
        public string GroupCode
        {
            get { return m_GroupCode; }
        }
        [Browsable(false)]
        public string MineCode
        {
            get { return m_MineCode; }
        }
        [Browsable(false)]
        public string UserLoginID
        {
            get { return m_UserLoginID; }
        }
        [Browsable(false)]
        public SubSystemInfo CurSubSystemInfo
        {
            get { return m_CurSubSystemInfo; }
        } 
        [Browsable(false)]
        public IMap MainMap
        {
            get { return m_pMap; }
        }
        [Browsable(false)]
        public WFPClientProxy CurWFPClientProxy
        {
            get { return m_WFPClientProxy; }
        }

        /// <summary>
        /// False when no proxy exists; otherwise the proxy's own login flag.
        /// </summary>
        [System.ComponentModel.Description("是否已经登录预警系统服务器")]
        public bool IsConnectServer
        {
            get
            {
                if (m_WFPClientProxy == null) return false;
                else
                    return m_WFPClientProxy.IsLoginWFPServer;
            }
        }
        #endregion
        #region GUI Event

        /// <summary>
        /// The button caption decides the action: UpdateWFPConnectState sets it to the connect text
        /// after a disconnect and to the disconnect text after a login.
        /// </summary>
        private void btnWFPConnect_Click(object sender, EventArgs e)
        {
            if (btnWFPConnect.Text == "连接")
            {
                // The button is disabled before the asynchronous request so it cannot be pressed
                // twice; UpdateWFPConnectState or a failure path enables it again.
                btnWFPConnect.Enabled = false;
                LoginWFPServer();
            }
            else
            {
                btnWFPConnect.Enabled = false;
                DisConnectWFPServer();
            }
        }

        /// <summary>
        /// Clears only the face-warning result list; the gas-explosion list and the tray icon's Tag
        /// are left unchanged.
        /// </summary>
        private void btnWFPClearResult_Click(object sender, EventArgs e)
        {
            lvwWFPResultInfo.Items.Clear();
        }

        /// <summary>
        /// Rebuilds the online list, enables the chat menu only when two or more rows are listed,
        /// then refreshes the connection labels from the proxy.
        /// </summary>
        private void btnWFPRefreshOnilne_Click(object sender, EventArgs e)
        {
            if (GetOnlineClientInfo())
            {
                if (lvwWFPOnlineClient.Items.Count > 1) ctxMenuWFPCommu.Enabled = true;
                else ctxMenuWFPCommu.Enabled = false;
            }
            else ctxMenuWFPCommu.Enabled = false;

            // Calling this also shows a connection-state balloon, so every refresh pops one up.
            if (m_WFPClientProxy != null) UpdateWFPConnectState(m_WFPClientProxy.IsLoginWFPServer);
        }

        #endregion


        /// <summary>
        /// Turns a face-warning event into a result row, an update-time label and a tray balloon;
        /// it may run off the UI thread, so each control update is marshalled.
        /// </summary>
        private void CurWFPClientProxy_OnWorkFacePrewarninged(object sender, PrewarningEventArgs Args)
        {
            try
            {
                // The icon ends with the last grade examined: a forecast grade, when present,
                // overwrites the one chosen from the siren grade.
                ToolTipIcon CurToolTipIcon = ToolTipIcon.Info;
                WorkFaceBaseInfo CurWorkFaceInfo=null;
                string WarningState = "未知";
                string WarningTrend = "未知";
                // Siren grade maps to a state word; any grade other than the four named ones falls
                // through to the safe caption with an info icon.
                if (Args.SirenResultInfo != null)
                {
                    CurWorkFaceInfo = Args.SirenResultInfo.CurWorkFaceInfo;
                    if (Args.SirenResultInfo.SynGrade == EnumSirenSynGrade.SynEmergency)
                    {
                        WarningState = "灾变";
                        CurToolTipIcon = ToolTipIcon.Error;
                    }
                    else if (Args.SirenResultInfo.SynGrade == EnumSirenSynGrade.SynDanger)
                    {
                        WarningState = "危机";
                        CurToolTipIcon = ToolTipIcon.Error;
                    }
                    else if (Args.SirenResultInfo.SynGrade == EnumSirenSynGrade.SynUneasy)
                    {
                        WarningState = "危险";
                        CurToolTipIcon = ToolTipIcon.Error;
                    }
                    else if (Args.SirenResultInfo.SynGrade == EnumSirenSynGrade.SynThreaten)
                    {
                        WarningState = "威胁";
                        CurToolTipIcon = ToolTipIcon.Warning;
                    }
                    else
                    {
                        WarningState = "安全";
                        CurToolTipIcon = ToolTipIcon.Info;
                    }
                }
                // Example: siren emergency sets an error icon, then a green forecast resets it to
                // info, so the balloon shows info while the row still shows the emergency state.
                if (Args.ForecastResultInfo != null)
                {
                    // The siren result's work face is preferred; the forecast's is used only when
                    // there was no siren result.
                    CurWorkFaceInfo = CurWorkFaceInfo == null ? Args.ForecastResultInfo.CurWorkFaceInfo : CurWorkFaceInfo;
                    EnumForecastSynGrade SynGrade = Args.ForecastResultInfo.SynGrade;
                    // Red forecast maps to an error icon, yellow to a warning icon, and every
                    // other grade to the green caption with an info icon.
                    if (SynGrade == EnumForecastSynGrade.SynRed)
                    {
                        WarningTrend = "红色警报";
                        CurToolTipIcon = ToolTipIcon.Error;
                    }
                    else if (SynGrade == EnumForecastSynGrade.SynYellow)
                    {
                        WarningTrend = "橙色警报";
                        CurToolTipIcon = ToolTipIcon.Warning;
                    }
                    else
                    {
                        WarningTrend = "绿色警报";
                        CurToolTipIcon = ToolTipIcon.Info;
                    }
                }
                // With neither result carrying a work face, nothing is shown or added.
                if (CurWorkFaceInfo == null) return;
                // Only the time of day is shown, so results from different days look alike in this
                // label.
                string DateTimeStr = Args.ReleaseTime.ToString("HH:mm:ss");
                // Update the label directly when already on the UI thread; otherwise marshal the
                // change through WFPClientSupport.SetControlText.
                if (!lblWFPResultUpdateTime.InvokeRequired)
                    lblWFPResultUpdateTime.Text = DateTimeStr;
                else
                {
                    SetControlTextDelegate SetControlTextMethod = new SetControlTextDelegate(WFPClientSupport.SetControlText);
                    this.Invoke(SetControlTextMethod, new object[] { lblWFPResultUpdateTime, DateTimeStr });
                }

                // Control.Invoke runs synchronously on the UI thread whether or not the caller is
                // already on it, so this call needs no InvokeRequired check.
                SetControlEnabledDelegate SetControlEnabledMethod = new SetControlEnabledDelegate(WFPClientSupport.SetControlEnabled);
                this.Invoke(SetControlEnabledMethod, new object[] { ctxMenuWFPResult, true });

                // Both branches build the same four-column row; the second creates it off-thread
                // and only the Add is marshalled.
                ListViewItem CurLVItem = null;
                if (!lvwWFPResultInfo.InvokeRequired)
                {
                    // A new row is added for every event; repeated warnings for the same face
                    // produce several rows.
                    CurLVItem = lvwWFPResultInfo.Items.Add(CurWorkFaceInfo.WorkFaceName);
                    // The row's Name is the work face code, which LoadHistoryResultToListView uses
                    // via Items.ContainsKey to skip faces already shown.
                    CurLVItem.Name = CurWorkFaceInfo.WorkFaceCode;
                    CurLVItem.SubItems.Add(WarningState);
                    CurLVItem.SubItems.Add(WarningTrend);
                    CurLVItem.SubItems.Add((Args.SirenResultInfo != null ? Args.SirenResultInfo.SirenTime : Args.ReleaseTime).ToString("MM-dd HH:mm"));
                    // Tag keeps the whole event args, which ctxWFPViewResultInfo_Click and
                    // ctxWFPViewReport_Click read back.
                    CurLVItem.Tag = Args;
                }
                else
                {
                    CurLVItem = new ListViewItem(CurWorkFaceInfo.WorkFaceName);
                    CurLVItem.Name = CurWorkFaceInfo.WorkFaceCode;
                    CurLVItem.SubItems.Add(WarningState);
                    CurLVItem.SubItems.Add(WarningTrend);
                    CurLVItem.SubItems.Add((Args.SirenResultInfo != null ? Args.SirenResultInfo.SirenTime : Args.ReleaseTime).ToString("MM-dd HH:mm"));
                    CurLVItem.Tag = Args;
                    AddListViewItemDelegate AddListViewItemMethod = new AddListViewItemDelegate(lvwWFPResultInfo.Items.Add);
                    lvwWFPResultInfo.Invoke(AddListViewItemMethod, new object[] { CurLVItem });
                }
                // Balloon text names the face, both state and trend captions and the release time.
                string BalloonTipText = "工作面\"" + CurWorkFaceInfo.WorkFaceName + "\"最新预警结果为:\n"
                    +"状态预警-"+WarningState + ",趋势预警-" + WarningTrend + "\n发布时间:"
                    + Args.ReleaseTime.ToString("HH:mm:ss")+",点击查看此工作面预警结果明细.";

                // Tag set to the args makes a later balloon click open the result window through
                // ntfIconWFPClient_BalloonTipClicked.
                ntfIconWFPClient.Tag = Args;
                ntfIconWFPClient.ShowBalloonTip(CWFPResultTipTimeout, CServerResultTitle, BalloonTipText, CurToolTipIcon);
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// Handles notices from the server and from other clients; the sender decides which: it is
        /// this control's own proxy for server notices, or another listener for peer messages.
        /// </summary>
        private void CurWFPClientProxy_OnSimpleNotifyArrive(object sender, SimpleNotifyEventArgs args)
        {
            try
            {
                // Senders that are not WFPListenerBase are ignored.
                if (sender is WFPListenerBase)
                {
                    WFPListenerBase CurClientListener = sender as WFPListenerBase;

                    string FullNotifyMessage = "";
                    // Reference comparison: only this control's own proxy counts as the server
                    // side.
                    if (m_WFPClientProxy == CurClientListener)
                    {
                        // From the server, a simple tip is treated as shutdown and flips the UI to
                        // disconnected; other types just carry the text through.
                        if (args.NotifyType == EnumNotifyType.SimpleTip)
                        {
                            FullNotifyMessage = "来自工作面预警服务器的通知:服务器已经关闭";
                            UpdateWFPConnectState(false);
                        }
                        else if (args.NotifyType == EnumNotifyType.LogCountChanged)
                        {
                            // Log-count changes only display the server's message.
                            FullNotifyMessage = "来自工作面预警服务器的通知:" + args.NotifyMessage;
                        }
                        else if (args.NotifyType == EnumNotifyType.UserChat)
                        {
                            // Sender name falls back to the raw login ID when the lower-cased ID
                            // is not in AllUserIDNameDict.
                            string SendUserName = "";
                            if (AllUserIDNameDict.ContainsKey(CurClientListener.UserLoginID.ToLower()))
                                SendUserName = AllUserIDNameDict[CurClientListener.UserLoginID.ToLower()];
                            else
                                SendUserName = CurClientListener.UserLoginID;
                            FullNotifyMessage ="用户"+ SendUserName+"在"+CurClientListener.ClientName+"发送给我的通知:"+args.NotifyMessage;
                        }
                        // Tag is cleared, so clicking a server-notice balloon does nothing.
                        ntfIconWFPClient.Tag = null;
                        ntfIconWFPClient.ShowBalloonTip(CNotifyOrChartTipTimeout, CServerNotifyTitle, FullNotifyMessage, ToolTipIcon.Info);
                    }
                    else
                    {
                        // Peer display name resolved the same way as above.
                        string UserName = "";
                        if (AllUserIDNameDict.ContainsKey(CurClientListener.UserLoginID.ToLower()))
                            UserName = AllUserIDNameDict[CurClientListener.UserLoginID.ToLower()];
                        else
                            UserName = CurClientListener.UserLoginID;
                        // As written, && binds tighter than ||, so any UserChat notice is taken,
                        // while a MessageText notice is taken only when no open chat form exists
                        // for that login ID.
                        if (args.NotifyType == EnumNotifyType.UserChat || args.NotifyType == EnumNotifyType.MessageText && !(m_ChatToOtherInfoList.ContainsKey(CurClientListener.UserLoginID) && m_ChatToOtherInfoList[CurClientListener.UserLoginID].ChartForm != null))
                        {
                            FullNotifyMessage = "用户" + UserName + "在" + CurClientListener.ClientName + "发送给我的通知:" + args.NotifyMessage;
                            // Tag holds the sending listener so a balloon click opens a chat with
                            // it.
                            ntfIconWFPClient.Tag = CurClientListener;
                            WFPChatDetailInfo CurCallMeInfo = new WFPChatDetailInfo(args.NotifyMessage, DateTime.Now);
                            // Stores the message in the sender's chat history and opens the chat
                            // form only if that user's OpenFormOnReceiveMsg setting allows it.
                            ResponeChatToOtherUser(CurClientListener, CurCallMeInfo, true);
                        }
                        else if (args.NotifyType == EnumNotifyType.UDPAutoCallInNotify)
                        {
                            // A peer announcing login is added to the online list, marshalled to
                            // the UI thread when needed; AddOnlineUserInfo skips duplicates.
                            FullNotifyMessage = "来自用户" + UserName + "的通知:本人已经在" + CurClientListener.ClientName + "上登录了,有事请联系";
                            // Marshalling is chosen by the online list's InvokeRequired.
                            if (!lvwWFPOnlineClient.InvokeRequired)
                                AddOnlineUserInfo(CurClientListener);
                            else
                            {
                                AddOnlineUserInfoDelegate AddOnlineUserInfoMethod = new AddOnlineUserInfoDelegate(this.AddOnlineUserInfo);
                                this.Invoke(AddOnlineUserInfoMethod, new object[] { CurClientListener });
                            }
                            ntfIconWFPClient.Tag = CurClientListener;
                        }
                        else if (args.NotifyType == EnumNotifyType.UDPAutoCallOutNotify)
                        {
                            // A peer announcing exit is removed by its login ID and client name
                            // key; the caption names this client's own subsystem, not the peer's.
                            FullNotifyMessage = "来自用户" + UserName + "在"+ CurClientListener.ClientName+"发送的通知:本人即将退出" + m_CurSubSystemInfo.SubSystemCaption;
                            if (!lvwWFPOnlineClient.InvokeRequired)
                                RemoveOnlineUserInfo(CurClientListener.UserLoginID,CurClientListener.ClientName);
                            else
                            {
                                RemoteOnlineUserInfoDelegate RemoveOnlineUserInfoMethod = new RemoteOnlineUserInfoDelegate(this.RemoveOnlineUserInfo);
                                this.Invoke(RemoveOnlineUserInfoMethod, new object[] { CurClientListener.UserLoginID,CurClientListener.ClientName });
                            }
                            // Tag cleared so the exit balloon opens nothing when clicked.
                            ntfIconWFPClient.Tag = null;
                        }
                        // Types not handled above leave the message empty, so no balloon is shown
                        // for them.
                        if (!string.IsNullOrEmpty(FullNotifyMessage))
                        {
                            ntfIconWFPClient.ShowBalloonTip(CNotifyOrChartTipTimeout, CServerChartTitle, FullNotifyMessage, ToolTipIcon.Info);
                            // The icon's default balloon text is replaced by the raw peer message
                            // after the tip is shown.
                            if (!string.IsNullOrEmpty(args.NotifyMessage))
                                ntfIconWFPClient.BalloonTipText = args.NotifyMessage;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// Reacts to the proxy's login state: a login or logout refreshes labels and the online
        /// list, anything else just shows its message in a balloon.
        /// </summary>
        private void CurWFPClientProxy_OnClientLogin(object sender, ClientLoginEventArgs args)
        {
            try
            {
                if (m_WFPClientProxy == null) return;
                // For a login or logout change, the chat menu is enabled only when logged in and
                // the online list holds two or more rows.
                if (args.IsLoginOrOut)
                {
                    // Reads the proxy's current flag rather than the event args to set the button
                    // and label text.
                    UpdateWFPConnectState(m_WFPClientProxy.IsLoginWFPServer);
                    SetControlEnabledDelegate SetControlEnabledMethod = new SetControlEnabledDelegate(WFPClientSupport.SetControlEnabled);
                    // GetOnlineClientInfo clears and refills the online list, marshalling itself
                    // when needed.
                    if (GetOnlineClientInfo())
                    {
                        if (m_WFPClientProxy.IsLoginWFPServer)
                            this.Invoke(SetControlEnabledMethod, new object[] { ctxMenuWFPCommu, true });
                        else
                            this.Invoke(SetControlEnabledMethod, new object[] { ctxMenuWFPCommu, false });
                    }
                    else
                        this.Invoke(SetControlEnabledMethod, new object[] { ctxMenuWFPCommu, false });
                }
                else
                {
                    // The message comes straight from the event args and is shown with the server
                    // notice title.
                    string FullNotifyMessage = args.NotifyMessage;
                    ntfIconWFPClient.ShowBalloonTip(CNotifyOrChartTipTimeout, CServerNotifyTitle
                        , FullNotifyMessage, ToolTipIcon.Info);
                }
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// Relays a map-layer update from another client as OnSdeMapLayerUpdated, resolving the
        /// user name and subsystem caption first.
        /// </summary>
        private void CurWFPClientProxy_OnSdeMapLayerUpdated(string UserLoginID, string ClientName, short SubSystemID)
        {
            try
            {
                // Nothing is resolved when no one subscribes to OnSdeMapLayerUpdated.
                if (OnSdeMapLayerUpdated != null)
                {
                    string CurUserName = UserLoginID;
                    if (AllUserIDNameDict.ContainsKey(UserLoginID.ToLower()))
                        CurUserName = AllUserIDNameDict[UserLoginID.ToLower()];
                    // The indexer throws for an unknown subsystem ID; the empty catch then drops
                    // the event silently.
                    string SubSystemCaption = m_SubSystemIDNameDict[SubSystemID];
                    ClientMapUpdatedArgs UpdateStateInfo = new ClientMapUpdatedArgs(UserLoginID, CurUserName, ClientName,
                        SubSystemCaption, DateTime.Now, DateTime.Now);
                    // Both time arguments are the local receive time, not a time sent by the other
                    // client.
                    OnSdeMapLayerUpdated(UpdateStateInfo);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// The gas forecast can arrive off the UI thread, so the list refill runs through
        /// this.Invoke, which blocks until LoadGasExplosionForecastResult finishes.
        /// </summary>
        private void CurWFPClientProxy_OnFaceGasExplodeForecast(List<GasExplodeForecastResultInfo> lstGasExplodeForecastResultInfo)
        {
            IXVOTEC.MSRP.WFPCommon.FaceGasExplodeForecastDelegate SetThredText = new IXVOTEC.MSRP.WFPCommon.FaceGasExplodeForecastDelegate(LoadGasExplosionForecastResult);
            // The list is passed as the single Invoke argument, matching
            // LoadGasExplosionForecastResult's signature.
            this.Invoke(SetThredText, new object[] { lstGasExplodeForecastResultInfo });
        }

        /// <summary>
        /// 向其它用户发送信息的按钮,相当于右键菜单的发送消息
        /// </summary>
        private void ctxItemChatTo_Click(object sender, EventArgs e)
        {
            // Opens or focuses a chat with the selected online row, provided the client is logged
            // in.
            try
            {
                if (m_WFPClientProxy == null || !m_WFPClientProxy.IsLoginWFPServer) return;
                // One row or fewer means no chat target; a selection is also required.
                if (lvwWFPOnlineClient.Items.Count <= 1 || lvwWFPOnlineClient.SelectedItems.Count == 0) return;
                ListViewItem CurItem = lvwWFPOnlineClient.SelectedItems[0];
                // Row Tag is the WFPListenerBase stored by AddOnlineUserInfo.
                WFPListenerBase CurDestClientInfo = CurItem.Tag as WFPListenerBase;
                if (CurDestClientInfo == null) return;
                ActiveChatToOtherUser(CurDestClientInfo);
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread when the menu opens; Invoke there executes synchronously.
        /// </summary>
        private void ctxMenuWFPResult_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                SetControlEnabledDelegate SetControlEnabledMethod = new SetControlEnabledDelegate(WFPClientSupport.SetControlEnabled);
                // Only the menu's own enabled state depends on the result count; the report item
                // is disabled in both branches.
                if (lvwWFPResultInfo.Items.Count > 0)
                {
                    this.Invoke(SetControlEnabledMethod, new object[] { ctxMenuWFPResult, true });
                    this.Invoke(SetControlEnabledMethod, new object[] { ctxWFPViewReport, false });
                }
                else
                {
                    this.Invoke(SetControlEnabledMethod, new object[] { ctxMenuWFPResult, false });
                    this.Invoke(SetControlEnabledMethod, new object[] { ctxWFPViewReport, false });
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Disables the chat item when nothing is selected or the selected row is this client
        /// itself.
        /// </summary>
        private void ctxMenuWFPCommu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // With no selection the menu still opens, just with the chat item disabled.
                if (lvwWFPOnlineClient.SelectedItems.Count == 0)
                {
                    ctxItemChatTo.Enabled = false;
                    return;
                }
                ListViewItem CurItem = lvwWFPOnlineClient.SelectedItems[0];
                WFPListenerBase CurInfo = CurItem.Tag as WFPListenerBase;
                // A row is this client when both login ID and IP match, compared
                // case-insensitively; an exception here is logged and leaves the item as it was.
                if (CurInfo.UserLoginID.ToUpper() == m_WFPClientProxy.UserLoginID.ToUpper()
                    && CurInfo.ClientIP.ToUpper() == m_WFPClientProxy.ClientIP.ToUpper())
                    ctxItemChatTo.Enabled = false;
                else
                    ctxItemChatTo.Enabled = true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 生成预警报表的方法
        /// </summary>
        private void ctxWFPViewReport_Click(object sender, EventArgs e)
        {
            // Builds a report for the selected result row from its stored PrewarningEventArgs;
            // errors are shown to the user rather than logged.
            if (lvwWFPResultInfo.SelectedItems.Count == 0) return;
            ListViewItem CurItem = lvwWFPResultInfo.SelectedItems[0];
            // Rows without a Tag produce nothing.
            if (CurItem.Tag == null) { }
            else
            {
                try
                {
                    PrewarningEventArgs CurWFWarningInfo = CurItem.Tag as PrewarningEventArgs;
                    WorkFaceBaseInfo CurWorkFaceInfo;
                    // The work face comes from the siren result when present, else from the
                    // forecast result.
                    if (CurWFWarningInfo.SirenResultInfo != null) CurWorkFaceInfo = CurWFWarningInfo.SirenResultInfo.CurWorkFaceInfo;
                    else
                        CurWorkFaceInfo = CurWFWarningInfo.ForecastResultInfo.CurWorkFaceInfo;

                    // Looks the tunnel layer up in the main map once by its full name and caches
                    // it in m_pTunnFeatureLayer.
                    if (m_pTunnFeatureLayer == null)
                    {
                        string TunnLayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.C0301, EnumGeometryType.LayerGeoLine);
                        m_pTunnFeatureLayer = MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_pMap, TunnLayerFullName);
                    }

                    // Throwing here routes the missing-layer case to the message box below, with
                    // this text appended to the error prefix.
                    if (m_pTunnFeatureLayer == null) throw new Exception("\n现在还没有打开地图图层,不能查看工作面预警结果报表.");
                    // Report IDs and serial number are read from the siren result.
                    int PreMasterID = CurWFWarningInfo.SirenResultInfo.PreMasterID, MasterID = CurWFWarningInfo.SirenResultInfo.LatestWorkLogID;
                    int SerialNumber = CurWFWarningInfo.SirenResultInfo.SerialNumber;
                    // The report form is shown modeless with no owner.
                    frmCrystalReport ChartForm = new frmCrystalReport(CurWorkFaceInfo, m_pTunnFeatureLayer, PreMasterID,MasterID,SerialNumber);
                    ChartForm.Show();
                }
                catch (Exception ex)
                {
                    // Every failure in building the report reaches the user as a warning message
                    // box including the exception text.
                    MessageBox.Show("在生成工作面预警结果报表过程中发生错误:" + ex.Message + ",请与系统管理员联系", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        /// <summary>
        /// 查看详细预警结果的方法
        /// </summary>
        private void ctxWFPViewResultInfo_Click(object sender, EventArgs e)
        {
            // Opens the detail window for the selected result row, owned by the parent form, with
            // the full work face lookup list.
            try
            {
                if (lvwWFPResultInfo.SelectedItems.Count == 0) return;
                ListViewItem CurItem = lvwWFPResultInfo.SelectedItems[0];
                PrewarningEventArgs CurWFWarningInfo = CurItem.Tag as PrewarningEventArgs;
                if (CurWFWarningInfo != null)
                {
                    // m_AllGuiInfoList is the list loaded in InitWFPClientProxy; it is empty if
                    // that load never ran.
                    frmWFPViewResult ChartForm = new frmWFPViewResult(m_AllGuiInfoList, CurWFWarningInfo);
                    ChartForm.Show(this.ParentForm);
                }

            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 点击预警结果框的通知信息，显示预警结果信息
        /// </summary>
        private void ntfIconWFPClient_BalloonTipClicked(object sender, EventArgs e)
        {
            // Clicking a balloon acts on whatever the last tip put in the icon's Tag.
            try
            {
                // Server notices and exit notices set Tag to null, so their balloons do nothing.
                if (ntfIconWFPClient.Tag == null) return;
                // A listener Tag comes from a peer message or login notice and opens a chat; a
                // PrewarningEventArgs Tag comes from a face warning and opens the result window.
                if (ntfIconWFPClient.Tag is WFPListenerBase)
                {//得到信息的来源客户端对象
                    WFPListenerBase CurClientInfo = ntfIconWFPClient.Tag as WFPListenerBase;
                    ActiveChatToOtherUser(CurClientInfo);
                }
                else if (ntfIconWFPClient.Tag is PrewarningEventArgs)
                {//得到预警结果信息
                    PrewarningEventArgs CurPreWFWarningInfo = ntfIconWFPClient.Tag as PrewarningEventArgs;
                    if (CurPreWFWarningInfo != null)
                    {
                        frmWFPViewResult ChartForm = new frmWFPViewResult(m_AllGuiInfoList, CurPreWFWarningInfo);
                        ChartForm.Show(this.ParentForm);
                    }
                }

            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// Double-clicking the tray icon with the left button swaps its right-click menu between
        /// the result menu and the chat menu.
        /// </summary>
        private void ntfIconWFPClient_DoubleClick(object sender, EventArgs e)
        {
            // The EventArgs for this event is cast to MouseEventArgs to read which button was
            // used.
            MouseEventArgs args = e as MouseEventArgs;
            if (args.Button == MouseButtons.Left)
            {
                // Toggle: result menu becomes chat menu and any other menu becomes the result
                // menu.
                if (ntfIconWFPClient.ContextMenuStrip == ctxMenuWFPResult)
                    ntfIconWFPClient.ContextMenuStrip = ctxMenuWFPCommu;
                else
                    ntfIconWFPClient.ContextMenuStrip = ctxMenuWFPResult;
            }
        }
        /// <summary>
        /// 当聊天设置(是否弹出聊天窗口)改变时,触发此事件,保存这个变化
        /// </summary>
        private void ChartForm_OnChatSettingChanged(object sender, bool OpenFormOnReceiveMsg)
        {
            // Keeps the stored per-user setting in step with the chat form so a later form opens
            // with the same choice.
            try
            {
                frmWFPUserChat OtherForm = sender as frmWFPUserChat;
                string DestUserLoginID = OtherForm.DestUserLoginID;
                // The entry is created by ActiveChatToOtherUser or ResponeChatToOtherUser before
                // the form is wired to this handler, so the lookup finds it.
                WFPClientChatInfo CurClientChatInfo = m_ChatToOtherInfoList[DestUserLoginID];
                CurClientChatInfo.OpenFormOnReceiveMsg = OpenFormOnReceiveMsg;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// When a chat form closes, its setting is kept and the form is released while the chat
        /// history entry stays.
        /// </summary>
        private void ChartToOtherForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                frmWFPUserChat ChartForm = sender as frmWFPUserChat;
                string DestUserLoginID = ChartForm.DestUserLoginID;
                WFPClientChatInfo CurClientChatInfo = m_ChatToOtherInfoList[DestUserLoginID];
                // The form's final setting is copied back before disposal so it survives.
                CurClientChatInfo.OpenFormOnReceiveMsg = ChartForm.OpenFormOnReceiveMsg;
                // Nulling ChartForm after Dispose makes the next chat request build a fresh form
                // with the saved history and setting.
                CurClientChatInfo.ChartForm.Dispose();
                CurClientChatInfo.ChartForm = null;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// Shows a connection balloon and sets the button caption, button enabled state and status
        /// label for the given state; does nothing when no proxy exists.
        /// </summary>
        private void UpdateWFPConnectState(bool IsConnect)
        {
            try
            {
                if (m_WFPClientProxy == null) return;
                string BalloonTipMessage = "";
                string ConnectButtonText = "";
                string ConnectStateText = "";
                // The button caption set here is what btnWFPConnect_Click compares to choose
                // between connect and disconnect.
                if (IsConnect)
                {
                    BalloonTipMessage = "连接到MSRP预警服务器成功,可以接收预警服务器的通知信息,并可以向其它用户发送消息.";
                    ntfIconWFPClient.ShowBalloonTip(CNotifyOrChartTipTimeout, CServerNotifyTitle, BalloonTipMessage, ToolTipIcon.Info);
                    ConnectButtonText = "断开";
                    ConnectStateText = "已连接";
                }
                else
                {
                    BalloonTipMessage = "连接到MSRP预警服务器失败,不能接收预警服务器的通知信息,也不能与其它用户聊天.请点击\"连接\"按钮重试.";
                    ntfIconWFPClient.ShowBalloonTip(CNotifyOrChartTipTimeout, CServerNotifyTitle, BalloonTipMessage, ToolTipIcon.Warning);
                    ConnectButtonText = "连接";
                    ConnectStateText = "未连接";
                }

                // The button is always re-enabled, undoing the disable done in
                // btnWFPConnect_Click; off-thread the text and enabled state are marshalled
                // separately.
                if (!btnWFPConnect.InvokeRequired)
                {
                    btnWFPConnect.Enabled = true;
                    btnWFPConnect.Text = ConnectButtonText;
                }
                else
                {
                    SetControlTextDelegate SetControlTextMethod = new SetControlTextDelegate(WFPClientSupport.SetControlText);
                    this.Invoke(SetControlTextMethod, new object[] { btnWFPConnect, ConnectButtonText });
                    SetControlEnabledDelegate SetControlEnabledMethod = new SetControlEnabledDelegate(WFPClientSupport.SetControlEnabled);
                    this.Invoke(SetControlEnabledMethod, new object[] { btnWFPConnect, true });
                }

                // Status label updated the same way, directly or through Invoke.
                if (!lblWFPConnectStatus.InvokeRequired)
                    lblWFPConnectStatus.Text = ConnectStateText;
                else
                {
                    SetControlTextDelegate SetControlTextMethod = new SetControlTextDelegate(WFPClientSupport.SetControlText);
                    this.Invoke(SetControlTextMethod, new object[] { lblWFPConnectStatus, ConnectStateText });
                }
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// Removes the first row whose Name equals the login ID and client name key; absent keys
        /// and errors are ignored.
        /// </summary>
        private void RemoveOnlineUserInfo(string UserLoginID, string ClientName)
        {
            try
            {
                // Same key format as AddOnlineUserInfo, for example login ID abc on client ws1
                // gives the key abc;ws1.
                string CurClientFlag = UserLoginID + ";" + ClientName;//用用户,客户机名作为键值
                // Find with false matches item Name keys only, not sub-item text.
                ListViewItem[] FindItems = lvwWFPOnlineClient.Items.Find(CurClientFlag, false);
                if (FindItems.Length > 0)
                    lvwWFPOnlineClient.Items.Remove(FindItems[0]);
            }
            catch { }
        }

        /// <summary>
        /// Adds one online row keyed by login ID and client name; a key already present is skipped,
        /// so repeated announcements do not duplicate rows.
        /// </summary>
        private void AddOnlineUserInfo(WFPListenerBase CurClientInfo)
        {
            try
            {
                string CurClientFlag = CurClientInfo.UserLoginID + ";" + CurClientInfo.ClientName;//用用户,客户机名作为键值
                // Items.Find returns an empty array when no row has this key.
                if (lvwWFPOnlineClient.Items.Find(CurClientFlag, false).Length > 0) return;
                string UserName = "";
                if (AllUserIDNameDict.ContainsKey(CurClientInfo.UserLoginID.ToLower()))
                    UserName = AllUserIDNameDict[CurClientInfo.UserLoginID.ToLower()];
                else
                    UserName = CurClientInfo.UserLoginID;
                ListViewItem CurItem = lvwWFPOnlineClient.Items.Add(UserName);//用户名
                CurItem.Name = CurClientFlag;
                CurItem.SubItems.Add(CurClientInfo.ClientName);//客户机名
                // Subsystem caption when known, otherwise the numeric subsystem ID as text.
                if (m_SubSystemIDNameDict.ContainsKey(CurClientInfo.ClientSubSystemID))
                    CurItem.SubItems.Add(m_SubSystemIDNameDict[CurClientInfo.ClientSubSystemID]);//子系统名
                else
                    CurItem.SubItems.Add(CurClientInfo.ClientSubSystemID.ToString());//子系统名
                CurItem.SubItems.Add(CurClientInfo.UserLoginTime.ToString("HH:mm:ss"));//登录时间
                // Tag keeps the listener for chat selection and the self-check in
                // ctxMenuWFPCommu_Opening.
                CurItem.Tag = CurClientInfo;
            }
            catch { }
        }

        /// <summary>
        /// Builds the proxy, wires its five events and loads the lookup tables; on any exception it
        /// unwires, disables the panel, shows a warning balloon, nulls the proxy and returns false.
        /// </summary>
        private bool InitWFPClientProxy()
        {
            try
            {
                // The proxy is built from the current identity fields and the subsystem ID, so
                // those fields must already be set.
                m_WFPClientProxy = new WFPClientProxy(m_GroupCode,m_MineCode, m_UserLoginID, m_CurSubSystemInfo.SubSystemID);
                m_WFPClientProxy.OnClientLogin += new ClientLoginEventHandler(CurWFPClientProxy_OnClientLogin);
                m_WFPClientProxy.OnSimpleNotifyArrive += new SimpleNotifyEventHandler(CurWFPClientProxy_OnSimpleNotifyArrive);
                m_WFPClientProxy.OnWorkFacePrewarninged += new WorkFacePrewarningDelegate(CurWFPClientProxy_OnWorkFacePrewarninged);
                m_WFPClientProxy.OnSdeMapLayerUpdated += new MapHasUpdatedDelegate2(CurWFPClientProxy_OnSdeMapLayerUpdated);
                m_WFPClientProxy.OnFaceGasExplodeForecast+=new IXVOTEC.MSRP.WFPCommon.FaceGasExplodeForecastDelegate(CurWFPClientProxy_OnFaceGasExplodeForecast);

                
                // Both lookup tables are cleared before reloading; AllUserIDNameDict is static, so
                // this also clears it for every other instance of this control.
                m_SubSystemIDNameDict.Clear();
                AllUserIDNameDict.Clear();
                //取子系统名：
                using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // Table names come from ZipClassName; the subsystem table is read into
                    // m_SubSystemIDNameDict with column 0 as a 16-bit ID and column 1 as caption.
                    string SubSystemLayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.MetaSubSystemInfo);
                    string CurSql = "SELECT SubSystemID,SubSystemCaption FROM " + SubSystemLayerFullName;
                    SqlCommand CurCommand = new SqlCommand(CurSql, CurConn);
                    CurConn.Open();
                    // The first reader is closed before the command is reused, since the
                    // connection cannot run a second reader while one is open.
                    SqlDataReader CurReader = CurCommand.ExecuteReader();
                    while (CurReader.Read())
                    {
                        // Dictionary.Add throws on a repeated key, which sends the whole setup to
                        // the catch block.
                        m_SubSystemIDNameDict.Add(CurReader.GetInt16(0), CurReader.GetString(1));
                    }
                    CurReader.Close();
                    //取所有人的姓名
                    SubSystemLayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.SysAllUserInfo);
                    // Same command object reused with new text for the user table.
                    CurSql = "SELECT LoginID,Name FROM " + SubSystemLayerFullName;
                    CurCommand.CommandText = CurSql;
                    CurReader = CurCommand.ExecuteReader();
                    while (CurReader.Read())
                    {
                        // Login IDs are stored lower-cased, which is why every lookup into
                        // AllUserIDNameDict lower-cases its key; two IDs differing only in case
                        // make Add throw.
                        AllUserIDNameDict.Add(CurReader.GetString(0).ToLower(), CurReader.GetString(1));
                    }
                    CurConn.Close();
                }
                // The work face lookup list is loaded last and passed to each detail window.
                m_AllGuiInfoList = WFPClientDBUtil.GetAllGuiInfoList(true);//加载所有工作面的基础信息
                ntfIconWFPClient.Visible = true;
                return true;
            }
            catch (Exception ex)
            {
                // Unwiring is wrapped in its own try because m_WFPClientProxy may still be null if
                // the constructor threw.
                try
                {
                    m_WFPClientProxy.OnClientLogin -= new ClientLoginEventHandler(CurWFPClientProxy_OnClientLogin);
                    m_WFPClientProxy.OnSimpleNotifyArrive -= new SimpleNotifyEventHandler(CurWFPClientProxy_OnSimpleNotifyArrive);
                    m_WFPClientProxy.OnWorkFacePrewarninged -= new WorkFacePrewarningDelegate(CurWFPClientProxy_OnWorkFacePrewarninged);
                    m_WFPClientProxy.OnSdeMapLayerUpdated -= new MapHasUpdatedDelegate2(CurWFPClientProxy_OnSdeMapLayerUpdated);
                    m_WFPClientProxy.OnFaceGasExplodeForecast -= new IXVOTEC.MSRP.WFPCommon.FaceGasExplodeForecastDelegate(CurWFPClientProxy_OnFaceGasExplodeForecast);
                }
                catch { }
                // Disabling the group blocks the public entry points until a later call enables it
                // again.
                grpWFPInfo.Enabled = false;
                ntfIconWFPClient.ShowBalloonTip(CNotifyOrChartTipTimeout, CServerNotifyTitle
                    , "工作面预警服务器不可用,可能是预警服务器未启动",ToolTipIcon.Warning);
                // A null proxy makes LoginWFPServer try the whole setup again on the next connect.
                m_WFPClientProxy = null;
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// Refills the online list from the proxy and returns true only when two or more rows
        /// result; one row or none gives false.
        /// </summary>
        private bool GetOnlineClientInfo()
        {
            try
            {
                ClearListViewItemDelegate ClearListViewItemMethod = new ClearListViewItemDelegate(WFPClientSupport.ClearListViewItem);
                // The clear is marshalled through WFPClientSupport.ClearListViewItem when called
                // off the UI thread.
                if (!lvwWFPOnlineClient.InvokeRequired)
                    lvwWFPOnlineClient.Items.Clear();
                else
                    this.Invoke(ClearListViewItemMethod, new object[] { lvwWFPOnlineClient });

                // When not logged in the list is left empty and the method returns false.
                if (m_WFPClientProxy != null && m_WFPClientProxy.IsLoginWFPServer)
                {
                    List<WFPListenerBase> OnlineClientInfo = m_WFPClientProxy.OnlineClientInfo;
                    // The proxy's OnlineClientInfo may be null, which also leaves the list empty.
                    if (OnlineClientInfo != null)
                    {
                        foreach (WFPListenerBase CurClientInfo in OnlineClientInfo)
                        {
                            // Each add is marshalled when needed; duplicates are dropped by
                            // AddOnlineUserInfo.
                            if (!lvwWFPResultInfo.InvokeRequired)
                                AddOnlineUserInfo(CurClientInfo);
                            else
                            {
                                AddOnlineUserInfoDelegate AddOnlineUserInfoMethod = new AddOnlineUserInfoDelegate(this.AddOnlineUserInfo);
                                this.Invoke(AddOnlineUserInfoMethod, new object[] { CurClientInfo });
                            }
                        }
                    }
                }
                // Example: two listeners reported gives two rows and true; a single listener gives
                // one row and false.
                return lvwWFPOnlineClient.Items.Count > 1;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 向指定的用户发送聊天信息
        /// </summary>
        /// <param name="CurDestClientInfo"></param>
        private void ActiveChatToOtherUser(WFPListenerBase CurDestClientInfo)
        {
            try
            {
                // The chat entry is keyed by the login ID exactly as given, unlike
                // AllUserIDNameDict which uses lower case.
                string DestUserLoginID = CurDestClientInfo.UserLoginID;
                WFPClientChatInfo CurClientChatInfo = null;
                // A first chat with this user creates the entry and name; AllUserIDNameDict's
                // indexer throws for an unknown ID, which is logged and no form opens.
                if (!m_ChatToOtherInfoList.ContainsKey(DestUserLoginID))
                {
                    string DestUserName = AllUserIDNameDict[DestUserLoginID.ToLower()];
                    CurClientChatInfo = new WFPClientChatInfo(DestUserLoginID, DestUserName);
                    m_ChatToOtherInfoList.Add(DestUserLoginID, CurClientChatInfo);
                }
                else
                    CurClientChatInfo = m_ChatToOtherInfoList[DestUserLoginID];
                // The chat info is built around the stored history list for this user.
                WFPUserChatInfo CurChatInfo = new WFPUserChatInfo(m_WFPClientProxy, CurDestClientInfo, CurClientChatInfo.ChartDetailsInfoList);
                // One form per user: it is created only when none is open, and gets the stored
                // setting and both handlers that write back into the entry.
                if (CurClientChatInfo.ChartForm == null)
                {
                    CurClientChatInfo.ChartForm = new frmWFPUserChat(m_WFPClientProxy, CurChatInfo);
                    CurClientChatInfo.ChartForm.OpenFormOnReceiveMsg = CurClientChatInfo.OpenFormOnReceiveMsg;
                    CurClientChatInfo.ChartForm.OnChatSettingChanged += new UserChatSettingChangeDelegate(ChartForm_OnChatSettingChanged);
                    CurClientChatInfo.ChartForm.FormClosed += new FormClosedEventHandler(ChartToOtherForm_FormClosed);
                }
                // Showing goes through this.Invoke so it runs on the UI thread even when called
                // from a proxy event.
                ShowFormDelegate ShowFormMethod = new ShowFormDelegate(WFPClientSupport.ShowForm);
                this.Invoke(ShowFormMethod, new object[] { CurClientChatInfo.ChartForm, this.ParentForm });
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// Stores an incoming peer message in that user's history, then opens or focuses the chat
        /// form unless CheckUserSetting is true and the user chose not to open on receipt.
        /// </summary>
        private void ResponeChatToOtherUser(WFPListenerBase CurDestClientInfo, WFPChatDetailInfo OtherCallMeInfo, bool CheckUserSetting)
        {
            try
            {
                string DestUserLoginID = CurDestClientInfo.UserLoginID;
                WFPClientChatInfo CurClientChatInfo = null;
                // Entry creation matches ActiveChatToOtherUser, including the throw for an ID
                // missing from AllUserIDNameDict.
                if (!m_ChatToOtherInfoList.ContainsKey(DestUserLoginID))
                {
                    string DestUserName = AllUserIDNameDict[DestUserLoginID.ToLower()];
                    CurClientChatInfo = new WFPClientChatInfo(DestUserLoginID, DestUserName);
                    m_ChatToOtherInfoList.Add(DestUserLoginID, CurClientChatInfo);
                }
                else
                    CurClientChatInfo = m_ChatToOtherInfoList[DestUserLoginID];
                // The message is added before the setting check, so it is kept even when no form
                // opens and appears in the history passed to a later form.
                CurClientChatInfo.ChartDetailsInfoList.Add(OtherCallMeInfo);
                // Example: CheckUserSetting true and OpenFormOnReceiveMsg false stores the message
                // and returns; with the setting true the form is shown.
                if (CheckUserSetting == true && CurClientChatInfo.OpenFormOnReceiveMsg == false) return;
                // From here the steps match ActiveChatToOtherUser.
                WFPUserChatInfo CurChatInfo = new WFPUserChatInfo(m_WFPClientProxy, CurDestClientInfo, CurClientChatInfo.ChartDetailsInfoList);
                if (CurClientChatInfo.ChartForm == null)
                {
                    CurClientChatInfo.ChartForm = new frmWFPUserChat(m_WFPClientProxy, CurChatInfo);
                    CurClientChatInfo.ChartForm.OpenFormOnReceiveMsg = CurClientChatInfo.OpenFormOnReceiveMsg;
                    CurClientChatInfo.ChartForm.OnChatSettingChanged += new UserChatSettingChangeDelegate(ChartForm_OnChatSettingChanged);
                    CurClientChatInfo.ChartForm.FormClosed += new FormClosedEventHandler(ChartToOtherForm_FormClosed);
                }
                ShowFormDelegate ShowFormMethod = new ShowFormDelegate(WFPClientSupport.ShowForm);
                // Marshalled show with the parent form as owner.
                this.Invoke(ShowFormMethod, new object[] { CurClientChatInfo.ChartForm, this.ParentForm });
            }
            catch (Exception ex)
            {
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }
        /// <summary>
        /// 加载未预览的预警结果信息
        /// </summary>
        /// <param name="lvwResultInfo"></param>
        /// <returns></returns>
        private bool LoadHistoryResultToListView(ListView lvwResultInfo)
        {
            // Returns false on any error without logging; rows added before the failure stay in
            // the list.
            try
            {
                // Ordered list of distinct PreMasterIDs, newest first.
                List<int> PreMasterIDList = new List<int>();
                
                string LayerFullName = ZipClassName.GetLayerFullName(EnumLayerName.TWfpRecordinfo);
                // Selects this user's unviewed records newer than CViewLastDayResult days: with 5,
                // a record from 3 days ago gives RcdTime plus 5 days still after now and is kept,
                // while one from 6 days ago is dropped.
                string CurSql = "SELECT PreMasterID FROM " + LayerFullName +" WHERE UserLoginID=@UserLoginID"
                    +" AND (IsViewed=0 OR IsViewed IS NULL) AND  DATEADD(day, "+CViewLastDayResult.ToString()
                    +", RcdTime)>GETDATE() ORDER BY RcdTime DESC";
                using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    SqlCommand CurCommand = new SqlCommand(CurSql, CurConn);
                    // The login ID goes in as a parameter; null becomes an empty string.
                    CurCommand.Parameters.AddWithValue("@UserLoginID", m_UserLoginID ?? "");
                    CurConn.Open();
                    SqlDataReader CurReader = CurCommand.ExecuteReader();
                    while (CurReader.Read())
                    {
                        // Duplicates are skipped while keeping the first, newest occurrence.
                        int PreMasterID = CurReader.GetInt32(0);
                        if (!PreMasterIDList.Contains(PreMasterID))
                            PreMasterIDList.Add(PreMasterID);
                    }
                }
                // Each ID loads its siren and forecast results through their constructors.
                foreach(int PreMasterID in PreMasterIDList)
                {
                    WFSirenResultInfo CurSirenResultInfo = new WFSirenResultInfo(PreMasterID);
                    // Only one row per work face: IDs 12 and 7 on face A and 9 on face B, read
                    // newest first as 12, 9, 7, give rows for 12 and 9.
                    if (lvwResultInfo.Items.ContainsKey(CurSirenResultInfo.CurWorkFaceInfo.WorkFaceCode)) continue;
                    // The forecast result is built only after the face check, so skipped IDs cost
                    // one load instead of two.
                    WFForecastResultInfo CurForecastResultInfo = new WFForecastResultInfo(PreMasterID);
                    PrewarningEventArgs CurPrewarningEventArgs = new PrewarningEventArgs(CurSirenResultInfo, CurForecastResultInfo);
                    string WarningState = "未知";
                    string WarningTrend = "未知";
                    // Captions here come from WFPDataType rather than the fixed texts used for
                    // live events.
                    WarningState = WFPDataType.GetSirenGradeDescript(CurPrewarningEventArgs.SirenResultInfo.SynGrade);
                    if (CurPrewarningEventArgs.ForecastResultInfo != null)
                    {
                        EnumForecastSynGrade SynGrade = CurPrewarningEventArgs.ForecastResultInfo.SynGrade;
                        WarningTrend = WFPDataType.GetForecastGradeDescript(SynGrade);
                    }
                    ListViewItem CurLVItem = new ListViewItem(CurSirenResultInfo.CurWorkFaceInfo.WorkFaceName);
                    // Name as work face code, matching live rows, so the containment check works
                    // on both.
                    CurLVItem.Name = CurSirenResultInfo.CurWorkFaceInfo.WorkFaceCode;
                    CurLVItem.SubItems.Add(WarningState);
                    CurLVItem.SubItems.Add(WarningTrend);
                    CurLVItem.SubItems.Add(CurSirenResultInfo.SirenTime.ToString("MM-dd HH:mm"));
                    // Tag holds the rebuilt event args, so history rows open the same windows as
                    // live ones.
                    CurLVItem.Tag = CurPrewarningEventArgs;
                    lvwResultInfo.Items.Add(CurLVItem);
                }
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 加载瓦斯爆炸预警结果信息
        /// </summary>
        /// <returns></returns>
        private bool LoadGasExplosionResultHistoryResultToListView()
        {
            // Appends every row of the stored gas-explosion table without clearing the list;
            // returns false on any error without logging.
            try
            {
                using (SqlConnection CurConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    CurConn.Open();
                    // Columns are read by position: 0 work face code, 1 grade, 2 description, 3
                    // time.
                    string CurSql = "Select * From " + ZipClassName.GetLayerFullName(EnumLayerName.TWfpGaWarning);
                    SqlCommand CurCommand = new SqlCommand(CurSql, CurConn);
                    SqlDataReader CurReader = CurCommand.ExecuteReader();
                    while (CurReader.Read())
                    {
                        string WarningState = "";
                        // A null grade becomes -1, which matches no named value and takes the
                        // default unknown caption, as Normal does.
                        switch ((EnumExplosionSynGrade) (CurReader.IsDBNull(1) ? -1 : CurReader.GetInt32(1)))
                        {
                            case EnumExplosionSynGrade.GreenWarning:
                                WarningState = "绿色预警";
                                break;
                            case EnumExplosionSynGrade.RedWarning:
                                WarningState = "红色预警";
                                break;
                            case EnumExplosionSynGrade.YellowWarning:
                                WarningState = "黄色预警";
                                break;
                            case EnumExplosionSynGrade.Normal:
                                WarningState = "未知";
                                break;
                            default:
                                WarningState = "未知";
                                break;
                        }
                        // The work face name is looked up through WorkFaceBaseInfo from the code
                        // in column 0.
                        WorkFaceBaseInfo CurWorkFaceInfo = new WorkFaceBaseInfo(CurReader[0].ToString());
                        string CurWorkFaceName = CurWorkFaceInfo.WorkFaceName;
                        // Null description shows as empty text.
                        string CurDescription = CurReader.IsDBNull(2) ? "" : CurReader[2].ToString();
                        // Time shows day of month, hour and minute without month; a null time
                        // shows the unknown caption.
                        string CurTime = CurReader.IsDBNull(3) ? "未知" : CurReader.GetDateTime(3).ToString("dd日HH时mm分");

                        string[] CurValue = new string[] { CurWorkFaceName, WarningState, CurDescription, CurTime };
                        ListViewItem CurLVItem = new ListViewItem(CurValue);
                        // The four strings fill the name, result, description and time columns in
                        // order.
                        lvGasExplosionForecastResult.Items.Add(CurLVItem);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the gas-explosion list with the latest forecast; called on the UI thread by
        /// CurWFPClientProxy_OnFaceGasExplodeForecast.
        /// </summary>
        private void LoadGasExplosionForecastResult(List<GasExplodeForecastResultInfo> lstGasExplodeForecastResultInfo)
        {
            try
            {
                // Clearing first means only the latest set of results is shown, unlike the
                // append-only history load.
                lvGasExplosionForecastResult.Items.Clear();
                // A null list throws here and the empty catch leaves the list cleared.
                for (int i = 0; i < lstGasExplodeForecastResultInfo.Count; ++i)
                {
                    string WarningState = "";
                    switch (lstGasExplodeForecastResultInfo[i].ExplosionSynGrade)
                    {
                        case EnumExplosionSynGrade.GreenWarning:
                            WarningState = "绿色预警";
                            break;
                        case EnumExplosionSynGrade.YellowWarning:
                            WarningState = "黄色预警";
                            break;
                        case EnumExplosionSynGrade.RedWarning:
                            WarningState = "红色预警";
                            break;
                        case EnumExplosionSynGrade.Normal:
                            WarningState = "未知";
                            break;
                        default:
                            WarningState = "未知";
                            break;
                    }

                    // Same column order and time format as the history load, so live and stored
                    // rows look alike.
                    string[] CurValue = new string[] { 
                        lstGasExplodeForecastResultInfo[i].WorkFaceBaseInfo.WorkFaceName, 
                        WarningState,
                        lstGasExplodeForecastResultInfo[i].ExplosionSynDescription,
                        lstGasExplodeForecastResultInfo[i].ExplosionSynTime.ToString("dd日HH时mm分") };
                    ListViewItem CurLVItem = new ListViewItem(CurValue);
                    lvGasExplosionForecastResult.Items.Add(CurLVItem);
                }

            }
            catch (Exception)
            { }
        }
    }
}
