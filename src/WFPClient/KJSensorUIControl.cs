/*
 * Lists every sensor point feature from the map's sensor layer as a row, fills in live values
 * pushed by a KJAClientProxy, and can draw those values as text labels beside the sensors on the
 * map. ActiveLinkToKJA stores the group, mine, login and map and puts the menus in the
 * disconnected state; the first login click then runs InitKJSensorUIControl, which creates the
 * proxy, logs in, loads sensor features and type names and builds the rows. Each value batch
 * arrives through CurKJAClientProxy_OnKJASensorValueArrive, is moved onto the UI thread, stored in
 * m_LocalSensorValueInfoList with blDataArrive set, written to the grid and re-raised to outside
 * listeners. The drawing timer turns the stored batch into map labels and then clears the batch
 * and the flag, so a finished batch is not drawn again. Grouping rests on groupTables, which has
 * to be rebuilt from the current row texts before SetGroups is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.KJASystemInfo;
using IXVOTEC.MSRP.KJACommon;
using IXVOTEC.MSRP.ServerCommon;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.WFPClient
{
    public partial class KJSensorUIControl : UserControl
    {
        private bool m_IsFloating = false; //浮动控件、Page
        private IMap m_pMainMap = null;

        /// <summary>
        /// Identity values set by ActiveLinkToKJA; InitKJAClientProxy passes them to the proxy, so
        /// they must be set before the first login click.
        /// </summary>
        private string m_GroupCode = "";           //集团公司代码
        private string m_MineCode = "";            //矿井代码
        private string m_UserLoginID = "";         //用户登录帐号

        private DateTime m_LastUpdateTime = DateTime.Now;
        private SubSystemInfo m_CurSubSystemInfo = null;
        private KJAClientProxy m_KJAClientProxy = null;     //水害KJATCP客户端代理

        /// <summary>
        /// One table per list column, mapping a group key to its ListViewGroup; column 0 is keyed
        /// by the first character of the sensor code, every other column by the full cell text.
        /// </summary>
        private System.Collections.Hashtable[] groupTables;
        /// <summary>
        /// Latest value batch keyed by sensor code. It is replaced by each arrival and emptied
        /// after a map draw, and it stays null until the first batch arrives.
        /// </summary>
        private SortedList<string, KJSensorValueInfo> m_LocalSensorValueInfoList;
        /// <summary>
        /// Sensor code to the first point feature carrying that code; it drives both the list rows
        /// and map locating.
        /// </summary>
        private SortedList<string, IFeature> m_SensorFeatureList;
        /// <summary>
        /// Records the last clicked column; SetGroups receives the column directly and does not
        /// read this field.
        /// </summary>
        private int groupColumn = 0;

        /// <summary>
        /// Read by the timer tick; only when this is true and a batch has arrived are labels drawn
        /// on the map.
        /// </summary>
        private bool m_IsDisplayRealDataInMap = false; //是否在地图上显示实时数据
        private bool m_IsDisplayRealDataInGrid = true; //是否在表格中显示实时数据
        /// <summary>
        /// Decides whether the login menu runs the full initialisation or only asks the existing
        /// proxy to log in again.
        /// </summary>
        private bool m_IsFirstConnect = true;


        /// <summary>
        /// Set when a batch arrives and cleared after it is drawn on the map, so timer ticks
        /// without new data do nothing.
        /// </summary>
        private bool blDataArrive = false;

        /// <summary>
        /// Marker elements added by LocateSensorPoint, kept so the next locate can delete them
        /// before adding a new marker.
        /// </summary>
        private ArrayList m_pTempSaveElement = new ArrayList();
        /// <summary>
        /// Text labels added on the last drawing tick, removed at the start of the next tick so
        /// labels from different batches do not pile up.
        /// </summary>
        private ArrayList m_pElementDeleteArray = new ArrayList();

        /// <summary>
        /// Sensor type code to display name, loaded from the type table and used to fill the type
        /// column.
        /// </summary>
        private SortedList<short, string> m_SensorTypeList = null;

        /// <summary>
        /// Per-login receive setting; it supplies the timer interval and the grouping choice and is
        /// handed to the query and setting forms.
        /// </summary>
        private KJAReceiveSetting m_CurReceiveSetting = null;

        #region 属性

        [Browsable(false)]
        public IMap MainMap
        {
            get { return m_pMainMap; }
        }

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
        public DateTime LastUpdateTime
        {
            get { return m_LastUpdateTime; }
        }

        [Browsable(false)]
        public SubSystemInfo CurSubSystemInfo
        {
            get { return m_CurSubSystemInfo; }
        }

        [Browsable(false)]
        public KJAClientProxy KJAClientProxy
        {
            get { return m_KJAClientProxy; }
        }

        #endregion 属性

        #region 构造函数

        /// <summary>
        /// Leaves the whole context menu disabled until InintUIControl enables it, and starts in
        /// details view grouped by type; the checked item in each pair is also disabled so it
        /// cannot be chosen again.
        /// </summary>
        public KJSensorUIControl()
        {
            InitializeComponent();

            ctmSensor.Enabled = false;
            ctmDisplayRealDataInMap.Checked = m_IsDisplayRealDataInMap;
            ctmDisplayRealDataInGrid.Checked = m_IsDisplayRealDataInGrid;
            tspViewRealDataInGraphic.Enabled = true;

            ctmGroupByType.Checked = true;
            ctmGroupByFace.Checked = false;

            ctmGroupByType.Enabled = false;
            ctmGroupByFace.Enabled = true;

            ctmViewLargeIcon.Checked = false;
            ctmViewSmallIcon.Checked = false;
            ctmViewDetails.Checked = true;

            ctmViewLargeIcon.Enabled = true;
            ctmViewSmallIcon.Enabled = true;
            ctmViewDetails.Enabled = false;
        }


        #endregion 构造函数

        /// <summary>
        /// 实时数据达到事件，对外触发
        /// </summary>
        public event RealDataArrivingForViewInGraphicsHandle RealDataArrivingForViewInGraphicsEvent;

        /// <summary>
        /// Raises the outward event only when someone has subscribed, passing this control as
        /// sender.
        /// </summary>
        protected virtual void OnRealDataArrivingForViewInGraphicsEvent(RealDataArrivingEventArgs e)
        {
            if (RealDataArrivingForViewInGraphicsEvent != null)
                RealDataArrivingForViewInGraphicsEvent(this, e);
        }

        /// <summary>
        /// Wraps the given list in RealDataArrivingEventArgs and raises the outward event, so code
        /// outside the proxy can push a list through the same path as a real arrival.
        /// </summary>
        public void SimulateArrivingRealData(SortedList<string, KJSensorValueInfo> SensorValueList)
        {
            RealDataArrivingEventArgs e = new RealDataArrivingEventArgs(SensorValueList);
            OnRealDataArrivingForViewInGraphicsEvent(e);
        }

        #region 公共方法

        /// <summary>
        /// 初始化监测系统接收面板界面
        /// </summary>
        public void InitKJSensorUIControl()
        {
            // Order matters: the proxy must exist before LoginKJAServer, and both the feature list
            // and the type list must be loaded before LoadSensorInfoToListView walks them. If
            // InitKJAClientProxy failed, m_KJAClientProxy is null and the login call throws, which
            // lands in the message box below.
            try
            {
                InitKJAClientProxy();
                m_KJAClientProxy.LoginKJAServer();

                m_SensorFeatureList = LoadSensorFeatureToList();
                lvwSensorRealValueInfo.Items.Clear();

                m_SensorTypeList = LoadSensorTypeList();
                LoadSensorInfoToListView();
            }
            catch (Exception ex)
            {
                string sMessage = "在初始化监测系统接收面板过程中发生错误" + ex.Message +
                                  "系统将无法接收传感器实时值,请与开发商联系.";
                MessageBox.Show(sMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 连接KJA服务器 -
        /// </summary>
        public void ActiveLinkToKJA(string GroupCode, string MineCode, string UserLoginID,
                               SubSystemInfo CurSubSystemInfo, IMap pMap)
        {
            // Stores the identity and map without connecting; the menus are set to the
            // disconnected state so only the login item is usable, and the connection starts when
            // the user clicks it.
            try
            {
                m_GroupCode = GroupCode;
                m_MineCode = MineCode;
                m_UserLoginID = UserLoginID;
                m_CurSubSystemInfo = CurSubSystemInfo;
                m_pMainMap = pMap;

                InintUIControl(false);

                // The setting is looked up by login ID; if it is found, its ReceiveDataRadio
                // becomes the drawing timer interval in milliseconds. A value below 1 makes the
                // Timer setter throw, and the empty catch below absorbs any exception here.
                m_CurReceiveSetting = KJAReceiveSetting.GetSettingFromDB(m_UserLoginID) as KJAReceiveSetting;
                if (m_CurReceiveSetting != null)
                {
                    tmrDrawingSensorElement.Interval = m_CurReceiveSetting.ReceiveDataRadio;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion 公共方法

        /// <summary>
        /// 初始化水害KJA客户端代理类
        /// </summary>
        /// <returns></returns>
        private bool InitKJAClientProxy()
        {
            // Subscribes to the login-result and value-arrival events; m_CurSubSystemInfo must
            // already be set by ActiveLinkToKJA, or reading SubSystemID throws and the failure
            // path runs.
            try
            {
                m_KJAClientProxy = new KJAClientProxy(m_GroupCode, m_MineCode, m_UserLoginID,
                                                      m_CurSubSystemInfo.SubSystemID);
                m_KJAClientProxy.OnClientLogin += new ClientLoginEventHandler(CurKJAClientProxy_OnClientLogin);
                m_KJAClientProxy.OnKJASensorValueArrive += new KJASensorArriveDelegate(CurKJAClientProxy_OnKJASensorValueArrive);

                return true;
            }
            catch (Exception ex)
            {
                // On failure the handlers are detached, inside their own catch since the proxy may
                // never have been created, the field is reset to null and the exception is logged;
                // the caller ignores the returned false.
                try
                {
                    m_KJAClientProxy.OnClientLogin -= new ClientLoginEventHandler(CurKJAClientProxy_OnClientLogin);
                    m_KJAClientProxy.OnKJASensorValueArrive -= new KJASensorArriveDelegate(CurKJAClientProxy_OnKJASensorValueArrive);
                }
                catch
                {
                }
                m_KJAClientProxy = null;

                Exception RealEx = ex;
                IXVOTEC.MSRP.ZipName.EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(RealEx);

                return false;
            }
        }

        /// <summary>
        /// KJA服务器连接事件处理机制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void CurKJAClientProxy_OnClientLogin(object sender, ClientLoginEventArgs args)
        {
            // IsLoginOrOut separates login results from logout results. A failed login or a
            // successful logout leaves the disconnected menu state; a successful login or a failed
            // logout leaves the connected state.
            if (args.IsLoginOrOut)
            {
                if (!args.IsSuccess)
                {
                    MessageBox.Show("连接到KJA数据服务器失败,请与系统管理员连接", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    InintUIControl(false);
                }
                else
                {
                    InintUIControl(true);
                }
            }
            else
            {
                if (!args.IsSuccess)
                {
                    InintUIControl(true);
                    MessageBox.Show("断开到KJA数据服务器连接失败,请重试或与系统管理员联系", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    InintUIControl(false);
                }
            }
        }

        /// <summary>
        /// 从水害防治KJA系统传感器接收数据, 将数据添加到List容器内，以用来更新界面上的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="SensorValueList"></param>

        private void CurKJAClientProxy_OnKJASensorValueArrive(object sender, SortedList<string, KJSensorValueInfo> SensorValueList)
        {
            try
            {
                // The proxy may raise this event off the UI thread; BeginInvoke queues the same
                // method with the same arguments on the UI thread and returns at once, so the code
                // below only ever runs on the UI thread.
                if (InvokeRequired)
                {
                    BeginInvoke(new KJASensorArriveDelegate(CurKJAClientProxy_OnKJASensorValueArrive), sender, SensorValueList);
                    return;
                }

                // The reference to the arriving list is kept as is; the timer's drawing step later
                // reads and clears this same list.
                m_LocalSensorValueInfoList = SensorValueList;
                blDataArrive = true;

                // Grid updates happen only while grid display is on; the outward event below is
                // raised either way.
                if (m_IsDisplayRealDataInGrid)
                {
                    UpdateRealDataToListView();
                }

                //将实时数据推送给外部事件
                SimulateArrivingRealData(SensorValueList);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 更新传感器最新实时值到ListView
        /// </summary>
        private void UpdateRealDataToListView()
        {
            // Rows are matched to the batch by their Tag, which LoadSensorInfoToListView sets to
            // the sensor code; rows whose code is not in the batch keep their previous texts.
            string sKey = string.Empty;
            try
            {
                // This static flag turns off the cross-thread access check for every control in
                // the process, not just this list.
                Control.CheckForIllegalCrossThreadCalls = false;

                for (int i = 0; i < lvwSensorRealValueInfo.Items.Count; i++)
                {
                    ListViewItem item = lvwSensorRealValueInfo.Items[i];
                    sKey = item.Tag.ToString();
                    if (m_LocalSensorValueInfoList.ContainsKey(sKey))
                    {
                        // Columns 3, 4 and 5 hold value, update time and limit state; the time is
                        // this machine's clock at the moment of the update, not a time taken from
                        // the batch.
                        item.SubItems[3].Text = Convert.ToString(m_LocalSensorValueInfoList[sKey].RealDataValue);
                        item.SubItems[4].Text = System.DateTime.Now.ToLongTimeString();

                        // ProIsOver true writes the over-limit text, false the normal text.
                        if (m_LocalSensorValueInfoList[sKey].ProIsOver)
                            item.SubItems[5].Text = "超限";
                        else
                            item.SubItems[5].Text = "正常";
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 初始化控件是否可用
        /// </summary>
        /// <param name="IsConnect">是否已经成功连接</param>
        private void InintUIControl(bool IsConnect)
        {
            // Enables the context menu as a whole, which the constructor disabled, then sets each
            // item by connection state; the login and logout items are always opposite, so only
            // one can be chosen.
            ctmSensor.Enabled = true;
            if (IsConnect)
            {
                ctmGroup.Enabled = true;
                ctmQuery.Enabled = true;
                ctmLocateSensor.Enabled = true;
                ctmLocateWorkFace.Enabled = true;
                ctmRelateInfo.Enabled = true;
                ctmDisplayRealDataInGrid.Enabled = true;
                ctmDisplayRealDataInMap.Enabled = true;
                ctmLoginKJAServer.Enabled = false;
                ctmLogoutKJAServer.Enabled = true;
                ctmView.Enabled = true;
                ctmReceiveSetting.Enabled = true;
                ctmPreview.Enabled = true;
                ctmExport.Enabled = true;
                tspViewRealDataInGraphic.Enabled = true;
            }
            else
            {
                ctmGroup.Enabled = false;
                ctmQuery.Enabled = false;
                ctmLocateSensor.Enabled = false;
                ctmLocateWorkFace.Enabled = false;
                ctmRelateInfo.Enabled = false;
                ctmDisplayRealDataInGrid.Enabled = false;
                ctmDisplayRealDataInMap.Enabled = false;
                ctmLoginKJAServer.Enabled = true;
                ctmLogoutKJAServer.Enabled = false;
                ctmView.Enabled = false;
                ctmReceiveSetting.Enabled = false;
                ctmPreview.Enabled = false;
                ctmExport.Enabled = false;
                tspViewRealDataInGraphic.Enabled = false;
            }
        }

        private void lvwSensorRealValueInfo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With no selection a fresh ListViewItem is used, whose first cell is empty, so
        /// SeachSensorPoint finds nothing and the "cannot locate" message shows.
        /// </summary>
        private void ctmLocateSensor_Click(object sender, System.EventArgs e)
        {
            try
            {
                ListViewItem item = new ListViewItem();
                if (lvwSensorRealValueInfo.SelectedItems.Count > 0)
                    item = lvwSensorRealValueInfo.SelectedItems[0];
                string SensorCode = item.SubItems[0].Text.ToString();
                IPoint pPoint = SeachSensorPoint(SensorCode);
                if (pPoint != null)
                {
                    LocateSensorPoint(pPoint);
                    // Zoom extent: a 50-unit buffer's envelope expanded by 50 more on each side.
                    // For a sensor at (1000, 2000) the buffer envelope is 950..1050 by 1950..2050
                    // and the new extent is 900..1100 by 1900..2100.
                    ITopologicalOperator pTopo = (ITopologicalOperator)pPoint;
                    IPolygon pPolybuffer = (IPolygon)pTopo.Buffer(50);
                    IEnvelope pEnvelope = pPolybuffer.Envelope;
                    pEnvelope.Expand(50, 50, false);
                    IActiveView pActiveView = (IActiveView)MainMap;
                    pActiveView.Extent = pEnvelope;
                    pActiveView.Refresh();
                }
                else
                {
                    MessageBox.Show("无法定位到传感器！");
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// This item is hidden in the designer. The work face is looked up with the selected row's
        /// Tag (the sensor code), and the two type checks leave the view unchanged.
        /// </summary>
        private void ctmLocateWorkFace_Click(object sender, System.EventArgs e)
        {
            try
            {
                ListViewItem item = new ListViewItem();
                if (lvwSensorRealValueInfo.SelectedItems.Count > 0)
                    item = lvwSensorRealValueInfo.SelectedItems[0];
                string SensorCode = item.Tag.ToString();
                WorkFaceBaseInfo pWorkFaceBaseInfo = new WorkFaceBaseInfo(SensorCode);
                if (pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.SinglePhase)
                {
                }
                if (pWorkFaceBaseInfo.WorkFaceType == EnumWorkFaceType.Double)
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens a non-modal window owned by the containing form; each click opens a new one, and
        /// with no selection the code passed is empty.
        /// </summary>
        private void ctmQueryRealValue_Click(object sender, System.EventArgs e)
        {
            try
            {
                ListViewItem item = new ListViewItem();
                if (lvwSensorRealValueInfo.SelectedItems.Count > 0)
                    item = lvwSensorRealValueInfo.SelectedItems[0];
                string SensorCode = item.SubItems[0].Text.ToString();
                frmKJAQueryRealValueInfo pfrmKJAQueryRealValueInfo =
                                     new frmKJAQueryRealValueInfo(GroupCode, MineCode, m_UserLoginID, SensorCode, m_CurReceiveSetting);
                pfrmKJAQueryRealValueInfo.Show(this.FindForm());
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same selection rule as the real-value query: the first selected row's code, or an empty
        /// code when nothing is selected.
        /// </summary>
        private void ctmQueryStatValue_Click(object sender, System.EventArgs e)
        {
            try
            {
                ListViewItem item = new ListViewItem();
                if (lvwSensorRealValueInfo.SelectedItems.Count > 0)
                    item = lvwSensorRealValueInfo.SelectedItems[0];
                string SensorCode = item.SubItems[0].Text.ToString();

                frmKJAQueryStatValueInfo pfrmKJAQueryStatValueInfo =
                     new frmKJAQueryStatValueInfo(GroupCode, MineCode, m_UserLoginID, SensorCode, m_CurReceiveSetting);
                pfrmKJAQueryStatValueInfo.Show(this.FindForm());
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same selection rule as the other queries; the window is owned by the containing form and
        /// is not reused between clicks.
        /// </summary>
        private void ctmQueryHistoryValue_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmKJAQueryHistoryInfo pfrmKJAQueryHistoryInfo = null;
                ListViewItem item = new ListViewItem();
                if (lvwSensorRealValueInfo.SelectedItems.Count > 0)
                    item = lvwSensorRealValueInfo.SelectedItems[0];
                string SensorCode = item.SubItems[0].Text.ToString();

                pfrmKJAQueryHistoryInfo = new frmKJAQueryHistoryInfo(GroupCode, MineCode, m_UserLoginID, SensorCode, m_CurReceiveSetting);
                pfrmKJAQueryHistoryInfo.Show(this.FindForm());
            }
            catch
            {
            }
        }

        private void ctmRelateWorkFaceInfo_Click(object sender, System.EventArgs e)
        {

        }

        private void ctmRelateWorkLogInfo_Click(object sender, System.EventArgs e)
        {

        }

        // Sort By Sensor Type.
        private void ctmGroupByType_Click(object sender, System.EventArgs e)
        {
            // The group tables are rebuilt from the current cell texts because the value, time and
            // limit columns change with every batch; column 2 holds the sensor type name.
            groupTables = new Hashtable[lvwSensorRealValueInfo.Columns.Count];
            // Create a groups table for efficiency.
            for (int col = 0; col < lvwSensorRealValueInfo.Columns.Count; col++)
            {
                groupTables[col] = CreateGroupsTable(col);
            }
            SetGroups(2);
            // Detaching before attaching keeps exactly one ColumnClick subscription, however often
            // grouping is chosen.
            lvwSensorRealValueInfo.ColumnClick -= new ColumnClickEventHandler(lvwSensorRealValueInfo_ColumnClick);
            lvwSensorRealValueInfo.ColumnClick += new ColumnClickEventHandler(lvwSensorRealValueInfo_ColumnClick);
            // Disabling the chosen item and enabling the other makes the two grouping items act as
            // a pair.
            ctmGroupByType.Enabled = false;
            ctmGroupByFace.Enabled = true;
        }

        // Sort By WorkFace.
        private void ctmGroupByFace_Click(object sender, System.EventArgs e)
        {
            // Same rebuild as type grouping, but groups by column 6, which holds the work face
            // name.
            groupTables = new Hashtable[lvwSensorRealValueInfo.Columns.Count];

            // Create a groups table for efficiency.
            for (int col = 0; col < lvwSensorRealValueInfo.Columns.Count; col++)
            {
                groupTables[col] = CreateGroupsTable(col);
            }
            SetGroups(6);
            lvwSensorRealValueInfo.ColumnClick -= new ColumnClickEventHandler(lvwSensorRealValueInfo_ColumnClick);
            lvwSensorRealValueInfo.ColumnClick += new ColumnClickEventHandler(lvwSensorRealValueInfo_ColumnClick);
            ctmGroupByType.Enabled = true;
            ctmGroupByFace.Enabled = false;
        }

        /// <summary>
        /// The list view itself and a report title are handed to SimpleReport, so the preview shows
        /// whatever rows and cells the list holds at that moment.
        /// </summary>
        private void ctmPreview_Click(object sender, System.EventArgs e)
        {
            string Tet = "传感器实时值数据";
            IXVOTEC.MSRP.CommonUI.SimpleReport.SimpleReport.PreviewReport(lvwSensorRealValueInfo, Tet);
        }

        /// <summary>
        /// Export uses the same list and title as preview.
        /// </summary>
        private void ctmExport_Click(object sender, System.EventArgs e)
        {

            string Tet = "传感器实时值数据";
            IXVOTEC.MSRP.CommonUI.SimpleReport.SimpleReport.ExportReport(lvwSensorRealValueInfo, Tet);
        }

        private void ctmDisplayRealDataInMap_Click(object sender, System.EventArgs e)
        {
            try
            {
                // CheckOnClick has already flipped Checked before Click fires, so Checked is the
                // new state. Turning on restarts the timer with the interval read anew from the
                // database for this login.
                if (ctmDisplayRealDataInMap.Checked)
                {
                    tmrDrawingSensorElement.Stop();
                    tmrDrawingSensorElement.Enabled = false;

                    m_IsDisplayRealDataInMap = true;

                    tmrDrawingSensorElement.Enabled = true;
                    KJAReceiveSetting pKJAReceiveSetting = KJAReceiveSetting.GetSettingFromDB(m_UserLoginID) as KJAReceiveSetting;
                    tmrDrawingSensorElement.Interval = pKJAReceiveSetting.ReceiveDataRadio;

                    tmrDrawingSensorElement.Start();

                }
                else
                {
                    // Turning off stops the timer and empties the current batch; before any batch
                    // has arrived the list is null and the catch absorbs the Clear call.
                    m_IsDisplayRealDataInMap = false;
                    tmrDrawingSensorElement.Stop();
                    tmrDrawingSensorElement.Enabled = false;
                    m_LocalSensorValueInfoList.Clear();
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void ctmDisplayRealDataInGrid_Click(object sender, System.EventArgs e)
        {
            // Turning grid display back on changes nothing right away; the next arrival fills the
            // cells. Turning it off blanks the value, time and limit cells of every row.
            if (ctmDisplayRealDataInGrid.Checked)
                m_IsDisplayRealDataInGrid = true;
            else
            {
                m_IsDisplayRealDataInGrid = false;
                string sValue = string.Empty;
                for (int i = 0; i < lvwSensorRealValueInfo.Items.Count; i++)
                {
                    ListViewItem item = lvwSensorRealValueInfo.Items[i];
                    item.SubItems[3].Text = string.Empty;
                    item.SubItems[4].Text = string.Empty;
                    item.SubItems[5].Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// The three view items act as one choice: the item for the current view is disabled and
        /// the other two are enabled.
        /// </summary>
        private void ctmViewLargeIcon_Click(object sender, System.EventArgs e)
        {
            lvwSensorRealValueInfo.View = View.LargeIcon;
            ctmViewSmallIcon.Checked = false;
            ctmViewDetails.Checked = false;
            ctmViewSmallIcon.Enabled = true;
            ctmViewDetails.Enabled = true;
            ctmViewLargeIcon.Enabled = false;
        }

        private void ctmViewSmallIcon_Click(object sender, System.EventArgs e)
        {
            lvwSensorRealValueInfo.View = View.SmallIcon;
            ctmViewLargeIcon.Checked = false;
            ctmViewDetails.Checked = false;
            ctmViewLargeIcon.Enabled = true;
            ctmViewSmallIcon.Enabled = false;
            ctmViewDetails.Enabled = true;
        }

        /// <summary>
        /// Details view makes the column headers and group layout visible again.
        /// </summary>
        private void ctmViewDetails_Click(object sender, System.EventArgs e)
        {
            lvwSensorRealValueInfo.View = View.Details;
            ctmViewLargeIcon.Checked = false;
            ctmViewDetails.Checked = false;
            ctmViewLargeIcon.Enabled = true;
            ctmViewSmallIcon.Enabled = true;
            ctmViewDetails.Enabled = false;
        }

        private void ctmLoginKJAServer_Click(object sender, System.EventArgs e)
        {
            // The first click runs the full initialisation, which builds the proxy and the rows;
            // later clicks reuse the proxy, and do nothing if it was never created.
            if (m_IsFirstConnect)
            {
                m_IsFirstConnect = false;
                InitKJSensorUIControl();
            }
            else
            {
                if (m_KJAClientProxy == null) return;
                m_KJAClientProxy.ReloginKJAServer(m_GroupCode, m_MineCode, m_UserLoginID);
            }
        }

        /// <summary>
        /// The login item is enabled at once; the proxy's logout result then reaches
        /// CurKJAClientProxy_OnClientLogin, which sets the final menu state.
        /// </summary>
        private void ctmLogoutKJAServer_Click(object sender, System.EventArgs e)
        {
            if (m_KJAClientProxy == null)
                return;
            m_KJAClientProxy.LogoutKJAServer();
            ctmLoginKJAServer.Enabled = true;
        }

        /// <summary>
        /// The setting window is non-modal; its new values are applied when it closes, through the
        /// FormClosing handler attached here.
        /// </summary>
        private void ctmReceiveSetting_Click(object sender, System.EventArgs e)
        {
            frmKJAClientSetting pfrmKJAClientSetting = new frmKJAClientSetting(m_UserLoginID, m_CurReceiveSetting);
            pfrmKJAClientSetting.FormClosing += new FormClosingEventHandler(afrmKJAClientSetting_FormClosing);
            pfrmKJAClientSetting.Show(this.FindForm());
        }

        /// <summary>
        /// 连接KJA Server成功，设置参数窗口关闭后，更新界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void afrmKJAClientSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Takes the setting from the closing window, so the timer interval and grouping follow
            // it. SetGroups reads groupTables, so this relies on the tables having been built by
            // LoadSensorInfoToListView or a group menu click.
            frmKJAClientSetting afrmKJAClientSetting = sender as frmKJAClientSetting;
            m_CurReceiveSetting = afrmKJAClientSetting.KJAReceiveDataSetting;
            tmrDrawingSensorElement.Interval = m_CurReceiveSetting.ReceiveDataRadio;

            //接收设置改变分组后，应用到当前接收的后续消息里
            if (m_CurReceiveSetting.ListVGroupBy == "传感器类型")       //"按类型分组"
            {
                SetGroups(2);
                ctmGroupByType.Checked = true;
                ctmGroupByType.Enabled = false;
                ctmGroupByFace.Checked = false;
                ctmGroupByFace.Enabled = true;
            }

            if (m_CurReceiveSetting.ListVGroupBy == "所属工作面") //"按工作面分组"
            {
                SetGroups(6);
                ctmGroupByType.Checked = false;
                ctmGroupByType.Enabled = true;
                ctmGroupByFace.Checked = true;
                ctmGroupByFace.Enabled = false;
            }
        }


        /// <summary>
        /// 加载传感器类型列表
        /// </summary>
        /// <returns></returns>
        private SortedList<short, string> LoadSensorTypeList()
        {
            // Rows are added in reader order. A type code outside the short range or a repeated
            // code throws, and the catch returns the entries read up to that point, so a partial
            // list is possible.
            SortedList<short, string> pSensorTypeList = new SortedList<short, string>();

            string sSensorTypeTableName = KJAZipClassName.GetFullTableName(EnumTableName.tbl_Sensor_Type);
            try
            {
                // The using block closes the connection on both the normal return and the
                // exception path.
                using (SqlConnection pConn = new SqlConnection(MSRPKJAConnInfo.KJAConnString))
                {
                    string sSQL = "SELECT SensorType,SensorTypeChName FROM " + sSensorTypeTableName;
                    SqlCommand pSqlCmd = new SqlCommand(sSQL, pConn);
                    pConn.Open();

                    SqlDataReader pSqlDR = pSqlCmd.ExecuteReader();
                    while (pSqlDR.Read())
                    {
                        short mSensorType = System.Convert.ToInt16(pSqlDR.GetInt32(0));
                        // A null Chinese name is stored as an empty string, so that row's type
                        // cell is blank.
                        string mSensorTypeName = pSqlDR.IsDBNull(1) ? "" : pSqlDR.GetString(1);
                        pSensorTypeList.Add(mSensorType, mSensorTypeName);
                    }
                    return pSensorTypeList;
                }
            }
            catch (Exception)
            {
                return pSensorTypeList;
            }
        }

        /// <summary>
        /// 加载传感器信息到表格中
        /// </summary>
        private void LoadSensorInfoToListView()
        {
            try
            {
                lvwSensorRealValueInfo.Items.Clear();
                lvwSensorRealValueInfo.View = View.Details;

                // SortedList iterates in key order, so rows are added in ascending sensor-code
                // order.
                SortedList<string, IFeature> pSortedList = m_SensorFeatureList;
                lvwSensorRealValueInfo.BeginUpdate();

                //遍历传感器列表
                for (int nNameIndex = 0; nNameIndex < pSortedList.Keys.Count; nNameIndex++)
                {
                    string sKey = pSortedList.Keys[nNameIndex];
                    IFeature pFeature = pSortedList[sKey];

                    #region 初始化传感器的基本信息

                    // The object ID is read but not used in the row.
                    int idx = pFeature.Fields.FindField("OBJECTID");
                    object objOID = pFeature.get_Value(idx);
                    string sOID = objOID.ToString();

                    string sSensorTypeName = string.Empty;
                    string sSensorCode = sKey;
                    short iSensorTypeCode = 0;
                    // A missing TYPE field or unparseable text leaves type code 0, and the type
                    // cell stays empty unless the type list has an entry for 0.
                    idx = pFeature.Fields.FindField("TYPE");
                    if (idx >= 0)
                    {
                        object obj = pFeature.get_Value(idx);
                        if (obj != null)
                            Int16.TryParse(obj.ToString(), out iSensorTypeCode);
                    }
                    if (m_SensorTypeList.ContainsKey(iSensorTypeCode))
                        sSensorTypeName = m_SensorTypeList[iSensorTypeCode];

                    string sSensorName = string.Empty;
                    idx = pFeature.Fields.FindField("Name");
                    if (idx >= 0)
                    {
                        object obj = pFeature.get_Value(idx);
                        sSensorName = obj == null ? "" : obj.ToString();
                    }

                    // Value, time and limit cells start as placeholder text until the first batch
                    // replaces them.
                    string sSensorValue = "未知";
                    string sLastUpdateTime = "未知";
                    string sIsOver = "未知";

                    string sWorkFaceName = string.Empty;
                    // Every row triggers a full scan of all work faces, so load time grows with
                    // sensors times work faces.
                    WorkFaceBaseInfo pWorkFaceBaseInfo = SearchWorkFaceBySensorCode(sSensorCode);
                    if (pWorkFaceBaseInfo != null)
                    {
                        sWorkFaceName = pWorkFaceBaseInfo.WorkFaceName;
                    }
                    else
                    {
                        sWorkFaceName = "未知";
                    }

                    #endregion 初始化传感器的基本信息

                    // Cell order fixes the column indexes used elsewhere: 0 code, 1 name, 2 type,
                    // 3 value, 4 time, 5 limit state, 6 work face. Image index 0 points at the
                    // single icon in each image list.
                    string[] itemArray = { sSensorCode, sSensorName, sSensorTypeName, sSensorValue, sLastUpdateTime, sIsOver, sWorkFaceName };
                    ListViewItem item = new ListViewItem(itemArray, 0);
                    // The Tag carries the sensor code for matching rows to value batches in
                    // UpdateRealDataToListView.
                    item.Tag = sSensorCode;
                    lvwSensorRealValueInfo.Items.Add(item);
                }

                lvwSensorRealValueInfo.EndUpdate();

                // Group tables are built only after all rows exist, since they are collected from
                // the rows' cell texts.
                groupTables = new Hashtable[lvwSensorRealValueInfo.Columns.Count];

                //创建分组表
                for (int col = 0; col < lvwSensorRealValueInfo.Columns.Count; col++)
                {
                    groupTables[col] = CreateGroupsTable(col);
                }


                // m_CurReceiveSetting must be loaded here; if it is null, the access throws, the
                // catch ends the method and the column-click handler below is not attached.
                if (m_CurReceiveSetting.ListVGroupBy == "传感器类型")       //"按类型分组"
                {
                    SetGroups(2);
                }

                if (m_CurReceiveSetting.ListVGroupBy == "所属工作面") //"按工作面分组"
                {
                    SetGroups(6);
                }


                lvwSensorRealValueInfo.ColumnClick -= new ColumnClickEventHandler(lvwSensorRealValueInfo_ColumnClick);
                lvwSensorRealValueInfo.ColumnClick += new ColumnClickEventHandler(lvwSensorRealValueInfo_ColumnClick);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 根据传感器搜索所在的工作面
        /// </summary>
        /// <param name="SensorCode">传感器编码</param>
        /// <returns></returns>
        private WorkFaceBaseInfo SearchWorkFaceBySensorCode(string SensorCode)
        {
            // Returns the first work face, in the library's list order, to which the sensor is
            // related, or null when none is.
            string sValue = SensorCode;

            ArrayList ArrWorkFaceList = IXVOTEC.MSRP.MetadataLib.WorkFaceBaseInfo.GetAllWorkFaceBaseInfoOfArray(false);

            for (int i = 0; i < ArrWorkFaceList.Count; i++)
            {
                WorkFaceBaseInfo pWorkFaceObj = (WorkFaceBaseInfo)ArrWorkFaceList[i];

                bool IsContained = IXVOTEC.MSRP.MetadataLib.SensorBaseInfo.IsSensorRelateWorkFace(pWorkFaceObj, SensorCode);
                if (IsContained)
                {
                    return pWorkFaceObj;
                }
            }

            return null;
        }

        /// <summary>
        /// 搜索传感器所在的点
        /// </summary>
        /// <param name="SensorCode"></param>
        /// <returns></returns>
        private IPoint SeachSensorPoint(string SensorCode)
        {
            // Returns null for a code not in the feature list; ShapeCopy gives a copy of the
            // geometry, and the cast assumes the layer holds point features.
            IPoint pSensorPoint = null;

            if (m_SensorFeatureList.ContainsKey(SensorCode))
            {
                IFeature pFeature = m_SensorFeatureList[SensorCode];
                pSensorPoint = (IPoint)pFeature.ShapeCopy;
            }
            return pSensorPoint;
        }

        /// <summary>
        /// 加载传感器要素到列表
        /// </summary>
        /// <returns></returns>
        private SortedList<string, IFeature> LoadSensorFeatureToList()
        {
            // The layer name is built for the point geometry type; if the map has no such layer,
            // an empty list comes back.
            SortedList<string, IFeature> pTempSenFeaturelist = new SortedList<string, IFeature>();
            try
            {
                string sSenTableName = IXVOTEC.MSRP.ZipName.ZipClassName.GetLayerFullName(IXVOTEC.MSRP.ZipName.EnumLayerName.KJAPartNodeClassName, IXVOTEC.MSRP.ZipName.EnumGeometryType.PointType);

                IFeatureLayer pFeatureLayer = IXVOTEC.MSRP.MapLayerManagerLib.MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_pMainMap, sSenTableName);

                if (pFeatureLayer == null) return pTempSenFeaturelist;
                IFeatureCursor pCursor = pFeatureLayer.Search(null, false);
                IFeature pFeature = pCursor.NextFeature();
                while (pFeature != null)
                {
                    // A DBNull code gives an empty string and is skipped; for a repeated code only
                    // the first feature is kept. A missing CODE field makes get_Value throw, and
                    // the catch returns the features gathered so far.
                    int sensorCCodeidx = pFeature.Fields.FindField("CODE");
                    object objSensorCode = pFeature.get_Value(sensorCCodeidx);
                    string sSensorCode = objSensorCode.ToString();

                    if (sSensorCode != string.Empty && (!pTempSenFeaturelist.Keys.Contains(sSensorCode)))
                    {
                        pTempSenFeaturelist.Add(sSensorCode, pFeature);
                    }

                    pFeature = pCursor.NextFeature();
                }
                return pTempSenFeaturelist;
            }
            catch
            {
                return pTempSenFeaturelist;
            }
        }

        /// <summary>
        /// 定位到传感器符号
        /// </summary>
        /// <param name="PointFeature"></param>
        private void LocateSensorPoint(IPoint PointFeature)
        {
            // Draws a single marker at the sensor: any marker left by an earlier locate is deleted
            // first, so at most one stays on the map.
            IMap pMap = MainMap;
            IActiveView pActiveView = pMap as IActiveView;
            IPoint pPoint = PointFeature;

            IMarkerElement pMarker = new MarkerElementClass();
            //在配置文件读取制定符号
            ISimpleMarkerSymbol pSimMarker = new SimpleMarkerSymbolClass();
            IRgbColor pRgbColor = new RgbColorClass();

            // The setting is read from the database for the current login. With no stored symbol
            // the default is a 10-point diamond in RGB 255, 0, 128.
            KJAReceiveSetting pKJAReceiveSetting = KJAReceiveSetting.GetSettingFromDB(m_UserLoginID) as KJAReceiveSetting;
            if (pKJAReceiveSetting.SimpleMarkerSymbol == null)
            {
                pRgbColor.Red = 255;
                pRgbColor.Blue = 128;
                pRgbColor.Green = 0;
                pSimMarker.Color = pRgbColor;
                pSimMarker.Size = 10;
                pSimMarker.Style = esriSimpleMarkerStyle.esriSMSDiamond;
            }
            else
            {
                pSimMarker = pKJAReceiveSetting.SimpleMarkerSymbol;
            }

            IElement pElement = pMarker as IElement;
            pElement.Geometry = pPoint;
            pMarker.Symbol = pSimMarker;

            IGraphicsContainer pGraphContainer = pMap as IGraphicsContainer;
            if (m_pTempSaveElement.Count > 0)
            {
                for (int i = 0; i < m_pTempSaveElement.Count; i++)
                {
                    IElement pElm = m_pTempSaveElement[i] as IElement;
                    pGraphContainer.DeleteElement(pElm);
                    m_pTempSaveElement.Clear();
                }
            }
            // Index 0 is the z-order position passed to AddElement; PartialRefresh redraws only
            // the graphics phase, leaving the map layers undrawn.
            pGraphContainer.AddElement(pElement, 0);
            m_pTempSaveElement.Add(pElement);

            pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }

        /// <summary>
        /// 让传感器闪烁
        /// </summary>
        /// <param name="pDisplay">显示对象</param>
        /// <param name="pGeometry">传感器定位点</param>
        /// <param name="nTimer">闪烁次数</param>
        /// <param name="time">闪烁速度</param>
        private void FlashPoint(IScreenDisplay pDisplay, IPoint pGeometry, int nTimer, int time)
        {
            //第一点：symbol 是抽象类，对它赋值，需要转为实现类，赋值后再转回抽象类，提供所用接口。
            ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
            // NotXOrPen draws by inverting screen pixels, so drawing the same point twice restores
            // the screen; an even nTimer leaves the display as it was, an odd one leaves the
            // symbol visible.
            ISymbol pSymbol;
            IRgbColor pRcolor = new RgbColorClass();
            pRcolor.Green = 128;
            //通过简单传感器符号样式
            pSimpleMarkerSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
            //回归Isymbol
            pSymbol = pSimpleMarkerSymbol as ISymbol;
            //逻辑运算符方式,设置NotXOr
            pSymbol.ROP2 = esriRasterOpCode.esriROPNotXOrPen;
            //开始绘制
            pDisplay.StartDrawing(0, (short)esriScreenCache.esriNoScreenCache);
            //标注使闪烁效果
            for (int i = 0; i < nTimer; i++)
            {
                //设置Symbol
                pDisplay.SetSymbol(pSymbol);
                // Each draw is followed by a sleep on the calling thread, so 4 flashes at 100 ms
                // block it for about 400 ms.
                pDisplay.DrawPoint(pGeometry);
                //休眠（线程睡眠）
                Thread.Sleep(time);
            }
            //结束绘制
            pDisplay.FinishDrawing();
        }

        /// <summary>
        /// 列头点击触发的按指定列排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwSensorRealValueInfo_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The toggle flips between descending and ascending; the designer starts at ascending,
            // so the first click gives descending. Setting Sorting also reorders the rows by their
            // first-column text.
            if (lvwSensorRealValueInfo.Sorting == System.Windows.Forms.SortOrder.Descending)
            {
                lvwSensorRealValueInfo.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }
            else
            {
                lvwSensorRealValueInfo.Sorting = System.Windows.Forms.SortOrder.Descending;
            }

            // Save the column number.
            groupColumn = e.Column;

            // Groups by the clicked column, and the groups are ordered by the sort order just set.
            SetGroups(e.Column);
        }

        /// <summary>
        /// 创建索引表
        /// </summary>
        /// <param name="ColumnIdx"></param>
        /// <returns></returns>
        private System.Collections.Hashtable CreateGroupsTable(int ColumnIdx)
        {
            // Gathers one ListViewGroup per distinct key. For column 0, codes "A01" and "A02"
            // share group "A" and an empty code also falls into "A"; other columns use the whole
            // text, so two rows reading "正常" share one group.
            Hashtable table = new Hashtable();
            string sKey = string.Empty;

            foreach (ListViewItem item in lvwSensorRealValueInfo.Items)
            {
                sKey = item.SubItems[ColumnIdx].Text;
                if (ColumnIdx == 0)
                {
                    if (sKey != string.Empty)
                    {
                        sKey = sKey.Substring(0, 1);
                    }
                    else
                        sKey = "A";
                }

                if (!table.Contains(sKey))
                {
                    table.Add(sKey, new ListViewGroup(sKey, HorizontalAlignment.Left));
                }
            }
            return table;
        }

        #region 绘制Element
        /// <summary>
        /// 绘制Element
        /// </summary>
        private void tmrDrawingSensorElement_Tick(object sender, EventArgs e)
        {
            // Draws only when map display is on and a new batch has arrived since the last draw;
            // the drawing method clears both the batch and the flag.
            if (m_IsDisplayRealDataInMap && blDataArrive)
            {
                DrawTextElementDeleteFirstElement();
            }
        }

        /// <summary>
        /// 绘制Element
        /// </summary>
        private void DrawTextElement()
        {
            // Adds labels without tracking them, so labels from earlier calls stay on the map; the
            // timer uses DrawTextElementDeleteFirstElement instead.
            try
            {
                object objLock = new object();

                SortedList<string, KJSensorValueInfo> SensorValueList = m_LocalSensorValueInfoList;
                // The lock is taken on the batch list object itself, so callers that also lock on
                // that list are kept out during drawing.
                objLock = SensorValueList;

                lock (objLock)
                {
                    KJSensorValueInfo pKJSensorValueInfo = null;
                    IRelationalOperator pRe;
                    IMap pMap = m_pMainMap;
                    IActiveView pActiveView = pMap as IActiveView;
                    IGraphicsContainer pGraphicsContainer = pMap as IGraphicsContainer;

                    // The current view extent is the visibility test: sensors outside it get no
                    // label.
                    pRe = pActiveView.Extent as IRelationalOperator;

                    Control.CheckForIllegalCrossThreadCalls = false;
                    ListViewItem item = new ListViewItem();
                    for (int i = 0; i < lvwSensorRealValueInfo.Items.Count; i++)
                    {
                        item = lvwSensorRealValueInfo.Items[i];
                        string sSensorCode = item.SubItems[0].Text.ToString();
                        IPoint pSensorPoint = SeachSensorPoint(sSensorCode);
                        IPoint pPoint = new PointClass();
                        // Labels sit 2 map units up and right of the sensor: a sensor at (1000,
                        // 2000) gets its label at (1002, 2002).
                        pPoint.X = pSensorPoint.X + 2;
                        pPoint.Y = pSensorPoint.Y + 2;

                        #region 取得返回的实时数据
                        if (SensorValueList.ContainsKey(sSensorCode))
                        {
                            pKJSensorValueInfo = m_LocalSensorValueInfoList[sSensorCode];
                        }
                        #endregion

                        if (pSensorPoint != null && pKJSensorValueInfo != null)
                        {
                            bool blContains = pRe.Contains(pSensorPoint);
                            if (blContains)
                            {
                                #region 传感器绘制简单文本element
                                ITextElement ptxtElm = new TextElementClass();
                                ITextSymbol ptxtSym = new TextSymbolClass();
                                IRgbColor pred = new RgbColorClass();
                                pred.Red = 56;
                                pred.Green = 9;
                                pred.Blue = 247;
                                ptxtSym.Color = pred;
                                ptxtSym.Size = 10;
                                ptxtElm.Text = pKJSensorValueInfo.RealDataValue.ToString();

                                ptxtElm.Symbol = ptxtSym;

                                IElement pResultElement = ptxtElm as IElement;
                                pResultElement.Geometry = pPoint;

                                IEnvelope pEnvelope = pResultElement.Geometry.Envelope;
                                pEnvelope.Expand(0.1, 0.1, true);

                                //屏幕绘制
                                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);

                                // Graphics are refreshed before and after each added label, so
                                // with many visible sensors the view redraws twice per label.
                                pGraphicsContainer.AddElement(pResultElement, 0);

                                //屏幕绘制
                                pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);

                                pKJSensorValueInfo = null;
                                pSensorPoint = null;
                                #endregion
                            }
                        }
                    }

                    // Emptying the batch and clearing the flag stops the next tick from drawing
                    // the same values again.
                    m_LocalSensorValueInfoList.Clear();
                    blDataArrive = false;
                }
            }
            catch
            {
                // Any failure shows a message box; the batch and flag are then left as they were.
                MessageBox.Show("绘制Element有错!");
            }
        }

        /// <summary>
        /// 绘制Element(删除传感器上地图的数据)
        /// 删除上一次添加的元素
        /// </summary>
        private void DrawTextElementDeleteFirstElement()
        {
            try
            {
                object objLock = new object();
                ArrayList arrTempList = new ArrayList();

                SortedList<string, KJSensorValueInfo> SensorValueList = m_LocalSensorValueInfoList;
                objLock = SensorValueList;

                // The lock is taken on the batch list instance, so other code locking on the same
                // list waits until labels are redrawn.
                lock (objLock)
                {
                    KJSensorValueInfo pKJSensorValueInfo = null;
                    IRelationalOperator pRe;
                    IMap pMap = m_pMainMap;
                    IActiveView pActiveView = pMap as IActiveView;
                    IGraphicsContainer pGraphicsContainer = pMap as IGraphicsContainer;

                    //删除上一次添加的数据符号
                    if (m_pElementDeleteArray.Count > 0)
                    {
                        // Removes the labels added on the previous tick; each is deleted only when
                        // LocateElements, searching 10 units around its point, returns a result.
                        for (int i = 0; i < m_pElementDeleteArray.Count; i++)
                        {
                            IElement pEle = m_pElementDeleteArray[i] as IElement;

                            IEnumElement pPointLocateElement = pGraphicsContainer.LocateElements(pEle.Geometry as IPoint, 10);

                            if (pPointLocateElement != null)
                                pGraphicsContainer.DeleteElement(pEle);
                        }
                        // The tracking list is emptied afterwards so the labels of this tick can
                        // be recorded fresh.
                        m_pElementDeleteArray.Clear();
                    }


                    // Only sensors whose point lies inside the current extent are labelled; the
                    // test uses the sensor point, not the offset label point.
                    pRe = pActiveView.Extent as IRelationalOperator;

                    Control.CheckForIllegalCrossThreadCalls = false;
                    ListViewItem item = new ListViewItem();
                    for (int i = 0; i < lvwSensorRealValueInfo.Items.Count; i++)
                    {
                        item = lvwSensorRealValueInfo.Items[i];
                        string sSensorCode = item.SubItems[0].Text.ToString();
                        IPoint pSensorPoint = SeachSensorPoint(sSensorCode);
                        IPoint pPoint = new PointClass();
                        // Same +2, +2 offset as DrawTextElement: a sensor at (500, 300) gets its
                        // label at (502, 302).
                        pPoint.X = pSensorPoint.X + 2;
                        pPoint.Y = pSensorPoint.Y + 2;

                        #region 取得返回的实时数据
                        // The value is reset per row, so a sensor missing from the batch gets no
                        // label rather than the previous row's value.
                        pKJSensorValueInfo = null;
                        if (SensorValueList.ContainsKey(sSensorCode))
                        {
                            pKJSensorValueInfo = SensorValueList[sSensorCode];
                        }
                        #endregion

                        IElement pResultElement = null;
                        ITextElement ptxtElm = null;
                        ITextSymbol ptxtSym = null;
                        IRgbColor pred = null;
                        if (pSensorPoint != null && pKJSensorValueInfo != null)
                        {
                            bool blContains = pRe.Contains(pSensorPoint);
                            if (blContains)
                            {
                                #region 传感器绘制简单文本element
                                ptxtElm = new TextElementClass();
                                ptxtSym = new TextSymbolClass();
                                pred = new RgbColorClass();
                                pred.Red = 56;
                                pred.Green = 009;
                                pred.Blue = 247;
                                ptxtSym.Color = pred;
                                ptxtSym.Size = 10;
                                ptxtElm.Text = pKJSensorValueInfo.RealDataValue.ToString();

                                ptxtElm.Symbol = ptxtSym;

                                pResultElement = ptxtElm as IElement;
                                pResultElement.Geometry = pPoint;

                                pGraphicsContainer.AddElement(pResultElement, 0);

                                // Recorded here so the next tick can remove this label before
                                // drawing new ones.
                                m_pElementDeleteArray.Add(pResultElement);

                                pKJSensorValueInfo = null;
                                pSensorPoint = null;
                                #endregion

                            }
                        }

                    }

                    //屏幕绘制
                    pActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);

                    // Emptying the batch and clearing the flag means the next tick draws nothing
                    // until a new batch arrives, while the labels just added remain until then.
                    m_LocalSensorValueInfoList.Clear();
                    blDataArrive = false;
                }
            }
            catch
            {
                // On failure the message shows and the batch and flag keep their values, so the
                // next tick tries the same batch again.
                MessageBox.Show("绘制Element有错!");
            }
        }

        #endregion

        /// <summary>
        /// 分组
        /// </summary>
        /// <param name="column"></param>
        private void SetGroups(int column)
        {
            // Needs groupTables built for this column; the groups are copied out of the table,
            // sorted by ListViewGroupSorter in the list's current sort order, and added before any
            // row is assigned.
            lvwSensorRealValueInfo.Groups.Clear();

            // Get the groups for the column.
            Hashtable groups = groupTables[column];

            // Copy the groups for the column to an array.
            ListViewGroup[] group_array = new ListViewGroup[groups.Count];
            groups.Values.CopyTo(group_array, 0);

            // Sort the groups and add them to the ListView.
            Array.Sort(group_array, new ListViewGroupSorter(lvwSensorRealValueInfo.Sorting));
            lvwSensorRealValueInfo.Groups.AddRange(group_array);

            // Assign the items to groups.
            string sKey = string.Empty;
            foreach (ListViewItem item in lvwSensorRealValueInfo.Items)
            {
                // Uses the same key rule as CreateGroupsTable, first character for column 0 and
                // whole text otherwise, so each key finds its group; a cell text changed after the
                // tables were built finds no entry, and that row's group is set to null.
                sKey = item.SubItems[column].Text;
                if (column == 0)
                {
                    if (sKey != string.Empty)
                    {
                        sKey = sKey.Substring(0, 1);
                    }
                    else
                        sKey = "A";
                }

                item.Group = (ListViewGroup)groups[sKey];
            }
        }

        /// <summary>
        /// Uses the first selected row's code, or an empty code with no selection, and opens the
        /// graph window with this control and the login; the window is shown without an owner,
        /// unlike the query windows.
        /// </summary>
        private void tspViewRealDataInGraphic_Click(object sender, EventArgs e)
        {
            //传感器点，用户，父窗体
            ListViewItem item = new ListViewItem();
            if (lvwSensorRealValueInfo.SelectedItems.Count > 0)
                item = lvwSensorRealValueInfo.SelectedItems[0];
            string SensorCode = item.SubItems[0].Text.ToString();
            frmViewRealDataInGraphics pfrmViewRealDataInGraphics = new frmViewRealDataInGraphics(SensorCode, this.m_UserLoginID, this);
            pfrmViewRealDataInGraphics.Show();
        }

    }
}
