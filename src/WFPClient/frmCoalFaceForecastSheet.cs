using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using FlexCell;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.ServerCommon;
using IXVOTEC.MSRP.MapLayerManagerLib;
using IXVOTEC.MSRP.CommonUILib;
using IXVOTEC.MSRP.WFPCommon;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 决定采煤工作面突出预测表单的这个类
    /// </summary>
    public partial class frmCoalFaceForecastSheet : Form
    {
        #region 一些常量定义

        /// <summary>
        /// 突出预测表单标题
        /// </summary>
        private const string CSheetCapation = "工作面防突措施孔终孔报告单";

        /// <summary>
        /// 两个模板XML文件的名称
        /// </summary>
        private const string CHeadSheetTempletName = "采煤面防突报告单-H.xml";
        /// <summary>
        /// Both template files are looked up in a "SheetTemplet" folder under the application base
        /// directory, and LoadInputSheetTemplet refuses to continue unless both exist, even when
        /// only head sheets are needed.
        /// </summary>
        private const string CFootSheetTempletName = "采煤面防突报告单-F.xml";

        /// <summary>
        /// 表头表单模板中最大钻孔数量
        /// </summary>
        private const int CHeadMaxBoreCount = 13;
        /// <summary>
        /// 表尾表单模板中最大钻孔数量
        /// </summary>
        private const int CFootMaxBoreCount = 19;

        /// <summary>
        /// 表头表单模板中钻孔顶部预测涉及的行标
        /// </summary>
        private const int CHeadTopDepthValueRowIdx = 20;
        /// <summary>
        /// 表尾表单模板中钻孔顶部预测涉及的行标
        /// </summary>
        private const int CFootTopDepthValueRowIdx = 4;
        /// <summary>
        /// 表尾表单模板中钻孔底部预测涉及的行标
        /// </summary>
        private const int CFootBottomDepthValueRowIdx = 42;

        /// <summary>
        /// 表单模板中钻孔开口列的列标
        /// </summary>
        private const int CStartBoreColIdx = 2;
        /// <summary>
        /// 表单模板中钻孔开始测定列的列标
        /// </summary>
        private const int CStartDepthColIdx = 8;
        /// <summary>
        /// 表单模板中钻孔结束测定列的列标
        /// </summary>
        private const int CEndDepthColIdx = 36;

        /// <summary>
        /// 表尾表单中支护记录顶层页面上记录涉及的行标
        /// </summary>
        private const int CTopSuttportRowIdx = 12;
        /// <summary>
        /// 表尾表单中支护记录底层页面上记录涉及的行标
        /// </summary>
        private const int CBottomSupportRowIdx = 15;
        /// <summary>
        /// 表单支护记录列表中开始列标
        /// </summary>
        private const int CStartSuppportColIdx = 5;
        /// <summary>
        /// 表单支护记录列表中结束列标
        /// </summary>
        private const int CEndSuttportColIdx = 59;
        /// <summary>
        /// 表单支护列表中每个表单的支护量
        /// </summary>
        private const int CSuttportCountPerSheet = 27;

        /// <summary>
        /// 存放钻孔平面图的图片列表的键项
        /// </summary>
        private const string CBoreSketchKey = "BoreSketch";

        /// <summary>
        /// 保存到Gui表的数据来源类型
        /// </summary>
        private const string CSaveDescriptToGuiData = "从打钻过程描述项中提取";
        /// <summary>
        /// Written as the Remark of every indicator row taken from grid cells. The depth rows and
        /// the face-level average rows both use it, while rows built from bore descriptions carry
        /// CSaveDescriptToGuiData instead.
        /// </summary>
        private const string CSaveK1SToGuiData = "从突出预测表单提取";

        /// <summary>
        /// 有效数值的最小值
        /// </summary>
        private const double CMinEffectiveValue = 1e-05;

        /// <summary>
        /// 打印时输入区域的颜色
        /// </summary>
        private static Color CPrintInputRangeColor = Color.White;
        /// <summary>
        /// 不可输入区域的颜色
        /// </summary>
        private static Color CNoInputRangeColor = Color.Gray;
        /// <summary>
        /// 编辑时输入区域的颜色
        /// </summary>
        private static Color CEditInputRangeColor = Color.Yellow;

        #endregion

        #region 这个类的成员变量和成员属性定义

        /// <summary>
        /// 本软件的主地图组件
        /// </summary>
        private IMap m_pMainMap = null;
        /// <summary>
        /// 工作面设计巷道服务图层
        /// </summary>
        private IFeatureLayer m_DesignTunnLayer = null;
        /// <summary>
        /// 当前用户登记ID
        /// </summary>
        private string m_UserLoginID = string.Empty;
        /// <summary>
        /// 当前用户基本信息
        /// </summary>
        private UserBaseInfo m_UserBaseInfo;
        /// <summary>
        /// 当前勾选的工作面
        /// </summary>
        private WorkFaceBaseInfo m_CurWorkFaceInfo = null;
        /// <summary>
        /// 钻孔平面图控件
        /// </summary>
        private BoreSketchUIControl CurBoreSketchCtrl = null;

        /// <summary>
        /// 最新活动循环号
        /// </summary>
        private int m_LatestWorkLogID;
        /// <summary>
        /// 预抽孔还是措施孔的分组ID
        /// </summary>
        private int m_BoreGroupID;
        /// <summary>
        /// 预抽孔还是措施孔
        /// </summary>
        private EnumBoreUseType m_BoreUseType;
      
        /// <summary>
        /// 当前已经分配的钻孔ID集合,Key为钻孔的排序ID,Value为对应的WorkFaceBoreInfo的实例(键值为实例的BoreID属性)
        /// </summary>
        private SortedList<int, WorkFaceBoreInfo> m_AllBoreInfoList = new SortedList<int, WorkFaceBoreInfo>();
        /// <summary>
        /// 当前从用户界面上采集的钻孔描述项集合,Key为钻孔对应的BoreID,Value为用户界面上采集的描述项
        /// </summary>
        private SortedList<int, IWorkFaceBoreDescriptInfo> m_BoreDescriptList = new SortedList<int, IWorkFaceBoreDescriptInfo>();
        /// <summary>
        /// 正在录入表单的工作面的钻孔完成时间
        /// </summary>
        private DateTime m_BoreFinishDate = DateTime.Now;

        /// <summary>
        /// 钻孔顶部钻孔表单模板的全配置表单分配记录列表
        /// 第1位整数为钻孔顶部钻孔表单模板的整数号值，从0开始，第2位整数为将该表单分配的钻孔数量，第3位为模板Grid实例
        /// </summary>
        private SortedList<int, KeyValuePair<int, FlexCell.Grid>> m_SheetBoreAllotList = new SortedList<int, KeyValuePair<int, FlexCell.Grid>>();
        /// <summary>
        /// 每个表单的顶部显示标题及对应的表单类型列表
        /// </summary>
        private SortedList<int, KeyValuePair<EnumOutburstSheetType, string>> m_SheetInfoList = new SortedList<int, KeyValuePair<EnumOutburstSheetType, string>>();
        /// <summary>
        /// 钻孔在表单上分配记录列表
        /// </summary>
        private SortedList<int, int> m_BoreSheetAllotList = new SortedList<int, int>();

        /// <summary>
        /// 每个表单载体中可以输入的单元格列表
        /// Key表示从0开始计数的表单载体ID,Value为对应的表单载体中允许输入的单元格列表
        /// </summary>
        private SortedList<int, List<FlexCell.Cell>> m_SheetEditCellList = new SortedList<int, List<FlexCell.Cell>>();
        /// <summary>
        /// 每个表单载体中不允许输入的范围列表
        /// Key表示从0开始计数的表单载体ID,Value为对应的表单载体中允许输入的范围列表
        /// </summary>
        private SortedList<int, List<FlexCell.Range>> m_SheetNoEditRangeList = new SortedList<int, List<FlexCell.Range>>();

        /// <summary>
        /// 突出预测表单是否处于编辑状态
        /// </summary>
        private bool m_IsEditing = false;
        /// <summary>
        /// 突出预测表单数据是否已经修改，当退出时提示是否保存
        /// </summary>
        private bool m_IsUpdated = false;
        /// <summary>
        /// 用哪两个默认指标作为表单的输入项
        /// </summary>
        private EnumWF2DefautValue m_Cur2DefaultValue = EnumWF2DefautValue.K1Andh2;
        /// <summary>
        /// 当前的工作面的两个输入指标
        /// </summary>
        private WFPSheetInputValue m_CurInputValue = new WFPSheetInputValue(EnumWF2DefautValue.K1Andh2);

        #endregion

        #region 本界面类的构造函数

        /// <summary>
        /// 本界面类的构造函数
        /// </summary>
        public frmCoalFaceForecastSheet()
        {
            InitializeComponent();
        }

        #endregion

        #region 两个出示本界面的静态函数

        /// <summary>
        /// 出示突出预测表单交互界面
        /// </summary>
        /// <param name="pMainMap"></param>
        /// <param name="ParentForm"></param>
        /// <param name="UserLoginID"></param>
        public static void ShowForecastSheet(IMap pMainMap, Form ParentForm, string UserLoginID)
        {
            // Every field is set before Show, so the Load handler already sees them. This overload
            // passes no work face, so Load leaves the form in the non-editing state until the user
            // picks a face with the New button.
            frmCoalFaceForecastSheet newForm = new frmCoalFaceForecastSheet();
            // Making the parent the owner is what lets RequestPrewarning later reach it through
            // this.Owner and call its AdvanceWorkFace method.
            ParentForm.AddOwnedForm(newForm);
            newForm.m_pMainMap = pMainMap;
            newForm.m_UserLoginID = UserLoginID;
            // The user record supplies UserName, which is written as the gauger, and UserLoginID,
            // which is stored as the draft operator.
            newForm.m_UserBaseInfo = UserBaseInfo.GetUserBaseInfo(UserLoginID);
            string layerFullName = ZipClassName.GetLayerFullName(EnumLayerName.DesignTunnel, EnumGeometryType.Line);
            // Kept as a fallback only: whenever m_pMainMap is non-null, later code looks the
            // design-tunnel layer up in the map again instead of using this field.
            newForm.m_DesignTunnLayer = MapLayerAOUtil.FindFeatureLayerByNameFromMap(newForm.m_pMainMap, layerFullName); 
            newForm.Show(ParentForm);
        }

        /// <summary>
        ///  出示突出预测表单交互界面
        /// </summary>
        /// <param name="pMainMap">主地图</param>
        /// <param name="ParentForm">父窗体</param>
        /// <param name="CurWorkFaceInfo">要预测的工作面信息</param>
        /// <param name="UserLoginID">用户登陆ID</param>
        public static void ShowForecastSheet(IMap pMainMap, Form ParentForm, WFPWorkFaceBaseInfo CurWorkFaceInfo, string UserLoginID)
        {
            // Because a work face is supplied, Load starts an editing session for it right away
            // without asking the user to pick one.
            frmCoalFaceForecastSheet newForm = new frmCoalFaceForecastSheet();
            ParentForm.AddOwnedForm(newForm);
            newForm.m_pMainMap = pMainMap;
            newForm.m_UserLoginID = UserLoginID;
            newForm.m_UserBaseInfo = UserBaseInfo.GetUserBaseInfo(UserLoginID);
            // The WFP face object is stored in the WorkFaceBaseInfo-typed field. Load reads its
            // WorkFaceCode again to fetch the face's default-indicator setting.
            newForm.m_CurWorkFaceInfo = CurWorkFaceInfo;
            string layerFullName = ZipClassName.GetLayerFullName(EnumLayerName.DesignTunnel, EnumGeometryType.Line);
            newForm.m_DesignTunnLayer = MapLayerAOUtil.FindFeatureLayerByNameFromMap(newForm.m_pMainMap, layerFullName);
            newForm.Show(ParentForm);
        }

        /// <summary>
        /// 出示突出预测表单交互界面
        /// </summary>
        /// <param name="pDesignTunnelLayer">设计巷道服务图层</param>
        /// <param name="ParentForm">父窗体</param>
        /// <param name="CurWorkFaceInfo">要预测的工作面信息</param>
        /// <param name="UserLoginID">用户登陆ID</param>
        public static void ShowForecastSheet(IFeatureLayer pDesignTunnelLayer, Form ParentForm, WFPWorkFaceBaseInfo CurWorkFaceInfo, string UserLoginID)
        {
            // This overload has no map, so m_pMainMap stays null. Every later `m_pMainMap != null
            // ? ... : m_DesignTunnLayer` choice therefore uses the layer passed in here.
            frmCoalFaceForecastSheet newForm = new frmCoalFaceForecastSheet();
            ParentForm.AddOwnedForm(newForm);
            newForm.m_UserLoginID = UserLoginID;
            newForm.m_UserBaseInfo = UserBaseInfo.GetUserBaseInfo(UserLoginID);
            newForm.m_CurWorkFaceInfo = CurWorkFaceInfo;
            newForm.m_DesignTunnLayer = pDesignTunnelLayer;
            newForm.Show(ParentForm);
        }

        #endregion

        #region 其它对象方法

        /// <summary>
        /// 加载和检测用户需要录入突出预测表单的工作面对应的钻孔信息
        /// </summary>
        private bool LoadCheckExitsSheet()
        {                        
            // Fills m_LatestWorkLogID, m_BoreGroupID, m_BoreUseType and m_AllBoreInfoList, and
            // returns whether a general forecast record already exists for that face, log, use
            // type and group. Exceptions carry user-facing text: tsbNew_Click shows it in a
            // message box, while the Load handler drops to the non-editing state.
            try
            {
                m_LatestWorkLogID = m_CurWorkFaceInfo.GetLatestWorkLogID();
                // A work-log ID of -1 means no work cycle has been recorded for the face yet. The
                // method then stops with an explanation instead of building an empty sheet.
                if (m_LatestWorkLogID == -1)
                {
                    throw new Exception("系统检查到工作面\"" + m_CurWorkFaceInfo.WorkFaceName + "\"还未开始作业,不能录入突出预测表单,\n"
                                      + "如果现场已经开始施工,请及时通知相关部门录入采煤面当班进尺.");
                }
                // The group ID and the use type returned through the out parameter, together with
                // the face code and work-log ID, form the key that every later general-record,
                // draft and draft-cleanup query filters on.
                m_BoreGroupID = WorkFaceBoreInfo.GetBoreGroupID(m_CurWorkFaceInfo, false, out m_BoreUseType);
                List<int> boreIDList = WorkFaceBoreInfo.GetAllValidBoreInfo(m_CurWorkFaceInfo.WorkFaceCode, m_LatestWorkLogID, m_BoreUseType);
                // Both a null list and an empty list mean there are no bores to forecast, so the
                // sheet cannot be built.
                if (boreIDList == null || boreIDList.Count == 0)
                {
                    throw new Exception("工作面\"" + m_CurWorkFaceInfo.WorkFaceName + "\"虽然已经开始作业,但没有新建钻孔,\n" + "请先到钻孔维护模块中新建钻孔基本信息.");
                }
                // Cleared first so that choosing another face through the New button does not keep
                // the previous face's bores.
                m_AllBoreInfoList.Clear();
                WorkFaceBoreInfo boreInfo;
                foreach (int boreID in boreIDList)
                {
                    boreInfo = new WorkFaceBoreInfo(boreID);
                    // Bore IDs whose info loads with BoreID -1 are skipped. The list is keyed by
                    // BoreID, so its Values run in ascending BoreID order, which is the order
                    // bores are later laid onto sheets. A repeated ID would make Add throw.
                    if (boreInfo.BoreID == -1) continue;
                    m_AllBoreInfoList.Add(boreInfo.BoreID, boreInfo);
                }

                bool IsExitsSheet = false;
                SqlConnection tmpConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                try
                {
                    string tmpLayerName = ZipClassName.GetLayerFullName(EnumLayerName.WFPGeneral);
                    // The table name comes from the layer enum and is concatenated, while the
                    // filter values go in as typed parameters.
                    string tmpSql = "SELECT RID FROM " + tmpLayerName + " WHERE FaceID=@FaceID AND OperationLogID=@WorkLogID AND BoreUseType=@BoreUseType AND GroupID=@GroupID";
                    SqlCommand tmpCmd = new SqlCommand(tmpSql, tmpConn);
                    tmpCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                    tmpCmd.Parameters.Add("@WorkLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                    tmpCmd.Parameters.Add("@BoreUseType", SqlDbType.Int).Value = (int)m_BoreUseType;
                    tmpCmd.Parameters.Add("@GroupID", SqlDbType.Int).Value = m_BoreGroupID;
                    tmpConn.Open();
                    object obj = tmpCmd.ExecuteScalar();
                    // A null or empty scalar means no general record exists yet for this forecast
                    // key.
                    if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                        IsExitsSheet = true;
                    tmpConn.Close();
                }
                finally
                {
                    // Disposing in finally releases the connection even when Open or the query
                    // throws; the exception still propagates to the outer catch.
                    if (tmpConn != null) tmpConn.Dispose();
                }
                return IsExitsSheet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 保存从用户界面收集的有效预测指标值列表
        /// </summary>
        /// <param name="NewGeneralRID">新的突出预测总表RID</param>
        /// <param name="DeleteGeneralRID">要删除的突出预测总表RID</param>
        /// <param name="SDepthValueList"></param>
        /// <param name="K1DepthValueList"></param>
        /// <returns></returns>
        private bool SaveForecastGuiValues(int NewGeneralRID, int DeleteGeneralRID, SortedList<int, SortedList<int, double>> SDepthValueList,SortedList<int, SortedList<int, double>> K1DepthValueList, double dblAvgLooseThick, double dblAvgCoalThick, DateTime BoreFinishDate, string GaugerName)
        {
            // Returns true only when all deletes and inserts commit in one transaction; any
            // failure inside rolls back and yields false. NewGeneralRID and DeleteGeneralRID must
            // come from a prior SaveForecastGeneralInfo call, which runs in its own transaction.
            // The two value lists map BoreID to a depth-to-value list.
            try
            {
                #region 将预测总录信息保存到表单表数据库中

                // Three value tables are written under the same GeneralRID: FormGuiQulValue holds
                // one row per face-level indicator, FormGuiNonQulValue one row per bore, and
                // FormOtherSrcValue one row per bore and depth.
                string tmpRecordLayerName = ZipClassName.GetLayerFullName(EnumLayerName.FormGuiQulValue);
                string tmpNGLayerName = ZipClassName.GetLayerFullName(EnumLayerName.FormGuiNonQulValue);
                string tmpOSLayerName = ZipClassName.GetLayerFullName(EnumLayerName.FormOtherSrcValue);
                string delSql = "DELETE FROM " + tmpRecordLayerName + " WHERE GeneralRID=@DeleteGeneralRID";
                string delNoGradeSql = "DELETE FROM " + tmpNGLayerName + " WHERE GeneralRID=@DeleteGeneralRID";
                string delOtherSql = "DELETE FROM " + tmpOSLayerName + " WHERE GeneralRID=@DeleteGeneralRID";
                // RcdTime is stamped server-side with GETDATE() in all three inserts, so it
                // reflects the database clock rather than the client's.
                string insQulSql = "INSERT INTO " + tmpRecordLayerName + "(GeneralRID,FaceID,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorID,RcdTime,Remark) "
                                 + "VALUES(@NewGeneralRID,@FaceID,@GuiID,@OperationLogID,@GuiDate,@GuiSrcValue,@GaugerName,@OperatorID,GETDATE(),@Remark)";
                string insNoQulSql = "INSERT INTO " + tmpNGLayerName + "(GeneralRID,BoreID,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorID,RcdTime,Remark) "
                                   + "VALUES(@NewGeneralRID,@BoreID,@GuiID,@OperationLogID,@GuiDate,@GuiSrcValue,@GaugerName,@OperatorID,GETDATE(),@Remark)";
                string insDepthSql = "INSERT INTO " + tmpOSLayerName + "(GeneralRID,BoreID,Depth,GuiID,OperationLogID,GuiDate,GuiSrcValue,GaugerName,OperatorID,RcdTime,Remark) "
                                   + "VALUES(@NewGeneralRID,@BoreID,@Depth,@GuiID,@OperationLogID,@GuiDate,@GuiSrcValue,@GaugerName,@OperatorID,GETDATE(),@Remark)";
                SortedList<string, WFPGuiBaseInfo> tmpGuiList = new SortedList<string, WFPGuiBaseInfo>();
                WFPWorkFaceBaseInfo tmpWorkFaceInfo = new WFPWorkFaceBaseInfo(m_CurWorkFaceInfo.WorkFaceCode);
                // The face's indicator definitions are fetched so each indicator name can be
                // turned into the GuiID stored in every value row.
                List<WFPGuiBaseInfo> tmpTotalGuiList = tmpWorkFaceInfo.GetAllGuiInfo(true);
                WFPGuiBaseInfo tmpGuiInfo;
                foreach (WFPGuiBaseInfo t in tmpTotalGuiList)
                {
                    tmpGuiInfo = t;
                    // Keys are upper-cased so FirstGuiEnName, SecondGuiEnName and the
                    // "LooseThick"/"CoalCurThick" literals match regardless of case. When two
                    // definitions share a name, the first one listed wins.
                    if(!tmpGuiList.ContainsKey(tmpGuiInfo.GuiEnName.ToUpper()))
                        tmpGuiList.Add(tmpGuiInfo.GuiEnName.ToUpper(), tmpGuiInfo);
                }
                using (SqlConnection tmpConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    tmpConn.Open();
                    // One transaction covers both the removal of the previous forecast's values
                    // and the new inserts, so the old values disappear only if every insert
                    // succeeds.
                    SqlTransaction tmpTAction = tmpConn.BeginTransaction();
                    try
                    {
                        SqlCommand tmpCmd = new SqlCommand(delSql, tmpConn, tmpTAction);
                        // -1 means SaveForecastGeneralInfo found no earlier record, so there is
                        // nothing to delete. One @DeleteGeneralRID parameter serves all three
                        // DELETE statements as the command text is swapped.
                        if (DeleteGeneralRID != -1)
                        {
                            tmpCmd.Parameters.Add("@DeleteGeneralRID", SqlDbType.Int).Value = DeleteGeneralRID;
                            tmpCmd.ExecuteNonQuery();
                            tmpCmd.CommandText = delNoGradeSql;
                            tmpCmd.ExecuteNonQuery();
                            tmpCmd.CommandText = delOtherSql;
                            tmpCmd.ExecuteNonQuery();
                        }

                        // Each phase uses a different parameter set, so the collection is cleared
                        // and rebuilt. Parameters that stay fixed for the phase get their value
                        // once, and only BoreID, Depth, GuiID and the value change per row.
                        tmpCmd.Parameters.Clear();
                        #region 保存突出预测指标值
                        tmpCmd.CommandText = insDepthSql;
                        tmpCmd.Parameters.Add("@NewGeneralRID", SqlDbType.Int).Value = NewGeneralRID;
                        tmpCmd.Parameters.Add("@BoreID", SqlDbType.Int);
                        tmpCmd.Parameters.Add("@Depth", SqlDbType.Int);
                        tmpCmd.Parameters.Add("@GuiID", SqlDbType.Int);
                        tmpCmd.Parameters.Add("@OperationLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                        tmpCmd.Parameters.Add("@GuiDate", SqlDbType.SmallDateTime).Value = BoreFinishDate;
                        tmpCmd.Parameters.Add("@GuiSrcValue", SqlDbType.Float);
                        tmpCmd.Parameters.Add("@GaugerName", SqlDbType.VarChar).Value = GaugerName;
                        tmpCmd.Parameters.Add("@OperatorID", SqlDbType.VarChar).Value = m_UserLoginID;
                        tmpCmd.Parameters.Add("@Remark", SqlDbType.VarChar).Value = CSaveK1SToGuiData;
                        // The second indicator's depth rows are written only if the face defines
                        // an indicator of that name; otherwise the whole S list is left unsaved
                        // without error.
                        if (tmpGuiList.ContainsKey(m_CurInputValue.SecondGuiEnName.ToUpper()))
                        {
                            tmpGuiInfo = tmpGuiList[m_CurInputValue.SecondGuiEnName.ToUpper()];
                            tmpCmd.Parameters["@GuiID"].Value = tmpGuiInfo.GuiID;
                            SortedList<int, double> tmpBoreList;
                            IEnumerator<KeyValuePair<int, SortedList<int, double>>> ieS = SDepthValueList.GetEnumerator();
                            // For example, SDepthValueList {101: {1: 2.3, 2: 2.8}} produces two
                            // rows for bore 101 with Depth 1 and 2 and values 2.3 and 2.8.
                            while (ieS.MoveNext())
                            {
                                int dBoreID = ieS.Current.Key;
                                tmpCmd.Parameters["@BoreID"].Value = dBoreID;
                                tmpBoreList = ieS.Current.Value;
                                IEnumerator<KeyValuePair<int, double>> ieD = tmpBoreList.GetEnumerator();
                                while (ieD.MoveNext())
                                {
                                    tmpCmd.Parameters["@Depth"].Value = ieD.Current.Key;
                                    tmpCmd.Parameters["@GuiSrcValue"].Value = ieD.Current.Value;
                                    tmpCmd.ExecuteNonQuery();
                                }
                            }
                        }
                        // The first indicator is written the same way with its own GuiID. Both
                        // lists share the same depth keys that GatherBoreK1AndSFromUI derived from
                        // grid columns.
                        if (tmpGuiList.ContainsKey(m_CurInputValue.FirstGuiEnName.ToUpper()))
                        {
                            tmpGuiInfo = tmpGuiList[m_CurInputValue.FirstGuiEnName.ToUpper()];
                            tmpCmd.Parameters["@GuiID"].Value = tmpGuiInfo.GuiID;
                            SortedList<int, double> tmpBoreList;
                            IEnumerator<KeyValuePair<int, SortedList<int, double>>> ieK = K1DepthValueList.GetEnumerator();
                            while (ieK.MoveNext())
                            {
                                int dBoreID = ieK.Current.Key;
                                tmpCmd.Parameters["@BoreID"].Value = dBoreID;
                                tmpBoreList = ieK.Current.Value;
                                IEnumerator<KeyValuePair<int, double>> ieD = tmpBoreList.GetEnumerator();
                                while (ieD.MoveNext())
                                {
                                    tmpCmd.Parameters["@Depth"].Value = ieD.Current.Key;
                                    tmpCmd.Parameters["@GuiSrcValue"].Value = ieD.Current.Value;
                                    tmpCmd.ExecuteNonQuery();
                                }
                            }
                        }
                        #endregion
                        tmpCmd.Parameters.Clear();
                        #region 保存常规指标值
                        // The face-level table gets one row per average, keyed by the face code
                        // instead of a bore.
                        tmpCmd.CommandText = insQulSql;
                        tmpCmd.Parameters.Add("@NewGeneralRID", SqlDbType.Int).Value = NewGeneralRID;
                        tmpCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = tmpWorkFaceInfo.WorkFaceCode;
                        tmpCmd.Parameters.Add("@GuiID", SqlDbType.Int);
                        tmpCmd.Parameters.Add("@OperationLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                        tmpCmd.Parameters.Add("@GuiDate", SqlDbType.SmallDateTime).Value = BoreFinishDate;
                        tmpCmd.Parameters.Add("@GuiSrcValue", SqlDbType.Float);
                        tmpCmd.Parameters.Add("@GaugerName", SqlDbType.VarChar).Value = GaugerName;
                        tmpCmd.Parameters.Add("@OperatorID", SqlDbType.VarChar).Value = m_UserLoginID;
                        tmpCmd.Parameters.Add("@Remark", SqlDbType.VarChar).Value = CSaveK1SToGuiData;
                        // The averages come from GatherAvgLooseAndCoalThickFromUI. An average that
                        // stayed 0 because no cell held a valid value is still written as 0 when
                        // the indicator exists.
                        if (tmpGuiList.ContainsKey("LooseThick".ToUpper()))
                        {
                            tmpGuiInfo = tmpGuiList["LooseThick".ToUpper()];
                            tmpCmd.Parameters["@GuiID"].Value = tmpGuiInfo.GuiID;
                            tmpCmd.Parameters["@GuiSrcValue"].Value = dblAvgLooseThick;
                            tmpCmd.ExecuteNonQuery();
                        }
                        if (tmpGuiList.ContainsKey("CoalCurThick".ToUpper()))
                        {
                            tmpGuiInfo = tmpGuiList["CoalCurThick".ToUpper()];
                            tmpCmd.Parameters["@GuiID"].Value = tmpGuiInfo.GuiID;
                            tmpCmd.Parameters["@GuiSrcValue"].Value = dblAvgCoalThick;
                            tmpCmd.ExecuteNonQuery();
                        }
                        #endregion
                        tmpCmd.Parameters.Clear();
                        #region 保存描述项中的可进行预测的指标
                        // The third phase stores values the user picked in the bore description
                        // dialog (cached per bore by ActiveSheetGrid_Click) whose indicator is
                        // marked for forecasting.
                        tmpCmd.CommandText = insNoQulSql;
                        tmpCmd.Parameters.Add("@NewGeneralRID", SqlDbType.Int).Value = NewGeneralRID;
                        tmpCmd.Parameters.Add("@BoreID", SqlDbType.Int);
                        tmpCmd.Parameters.Add("@GuiID", SqlDbType.Int);
                        tmpCmd.Parameters.Add("@GuiSrcValue", SqlDbType.Float);
                        tmpCmd.Parameters.Add("@OperationLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                        tmpCmd.Parameters.Add("@GuiDate", SqlDbType.SmallDateTime).Value = BoreFinishDate;
                        tmpCmd.Parameters.Add("@GaugerName", SqlDbType.VarChar).Value = GaugerName;
                        tmpCmd.Parameters.Add("@OperatorID", SqlDbType.VarChar).Value = m_UserLoginID;
                        tmpCmd.Parameters.Add("@Remark", SqlDbType.VarChar).Value = CSaveDescriptToGuiData;                       
                        int bID;
                        IWorkFaceBoreDescriptInfo tmpBoreDescriptInfo;
                        WFPGuiBaseInfo tmpBoreDescriptItemGuiInfo;
                        foreach (WorkFaceBoreInfo itemInfo in m_AllBoreInfoList.Values)
                        {
                            bID = itemInfo.BoreID;
                            // Bores the user never opened a description for have no entry here and
                            // contribute no rows.
                            if (!m_BoreDescriptList.ContainsKey(bID)) continue;
                            tmpBoreDescriptInfo = m_BoreDescriptList[bID];
                            foreach (BoreDescriptItemInfo itemDescriptInfo in tmpBoreDescriptInfo.DescriptItemList.Values)
                            {
                                if (!itemDescriptInfo.UseToForecast) continue;
                                tmpBoreDescriptItemGuiInfo = itemDescriptInfo.RelateGuiInfo;
                                // Only bore-dimension indicators that actually hold a value for
                                // this bore are stored; face-level items and items without a value
                                // are skipped.
                                if (tmpBoreDescriptItemGuiInfo.GuiDimensionType != EnumGuiDimensionType.BoreGui) continue;
                                if (!itemDescriptInfo.BoreValueList.ContainsKey(itemInfo.BoreID))
                                    continue;
                                tmpCmd.Parameters["@BoreID"].Value = bID;
                                tmpCmd.Parameters["@GuiID"].Value = tmpBoreDescriptItemGuiInfo.GuiID;
                                // For qualitative indicators the stored value is unboxed directly
                                // as EnumQulGuiScore and saved as its integer score, so it must
                                // already hold that enum or its underlying integer type. Anything
                                // else throws and rolls the whole save back; an empty value saves
                                // score 0.
                                if (tmpBoreDescriptItemGuiInfo.GuiPropertyType == EnumGuiPropertyType.QulitativeGui)
                                {
                                    //定性指标
                                    EnumQulGuiScore tmpEnumScore = 0;
                                    if (!string.IsNullOrEmpty(itemDescriptInfo.BoreValueList[itemInfo.BoreID].ToString()))
                                        tmpEnumScore = (EnumQulGuiScore)(itemDescriptInfo.BoreValueList[itemInfo.BoreID]);
                                    tmpCmd.Parameters["@GuiSrcValue"].Value = (int)tmpEnumScore;
                                }
                                else 
                                {
                                    //定量指标
                                    double score = 0;
                                    // A quantitative value that does not parse leaves score at 0,
                                    // which is stored rather than skipped.
                                    double.TryParse(itemDescriptInfo.BoreValueList[itemInfo.BoreID].ToString(), out score);
                                    tmpCmd.Parameters["@GuiSrcValue"].Value = score;
                                }
                                tmpCmd.ExecuteNonQuery();
                            }
                        }
                        #endregion
                        tmpTAction.Commit();
                        tmpConn.Close();
                    }
                    catch (Exception)
                    {
                        // Any failure inside the transaction undoes all three phases, including
                        // the deletes, so the previous forecast's values survive.
                        tmpTAction.Rollback();
                        tmpConn.Close();
                        return false;
                    }
                }
                return true;
                #endregion

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 保存突出预测表单总表信息，及对应的分表
        /// </summary>
        /// <param name="dblAvgCoalThick">平均煤层厚度</param>
        /// <param name="GaugerName">记录人</param>
        /// <param name="CycNumber">本循环累计数（米）指标值</param>
        /// <param name="NewGeneralRID">新的突出预测总表RID</param>
        /// <param name="DeleteGeneralRID">要删除的突出预测总表RID</param>
        private bool SaveForecastGeneralInfo(double dblAvgCoalThick, string GaugerName, string CycNumber, out int NewGeneralRID,out int DeleteGeneralRID)
        {
            // Both RIDs default to -1, which the caller and SaveForecastGuiValues treat as "no
            // record"; they stay -1 when this method fails early.
            NewGeneralRID = -1;
            DeleteGeneralRID = -1;
            try
            {
                // The first sheet is always a head sheet when built by AllotBoreAndCreateGrid for
                // a face with bores. The cell at row 2, column CBottomSupportRowIdx (15) is the
                // footage cell ValidateUIData checks as the distance from the cycle mark to the
                // machine head.
                Grid tmpSheetInfo = m_SheetBoreAllotList.Values[0].Value;
                Cell tmpCell = tmpSheetInfo.Cell(2, CBottomSupportRowIdx);
                double distanceToRefPoint = tmpCell.DoubleValue;

                #region 处理数据库中保存的这个工作面的两个总表的RID号

                using (SqlConnection tmpConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    tmpConn.Open();
                    SqlTransaction tmpTAction = tmpConn.BeginTransaction();
                    bool IsExitsSheet = false;
                    try
                    {
                        #region 1,获取DeleteGeneralRID,用于在2中删除总表数据

                        // WFPGeneral holds one general record per forecast key; WFPCoalFaceSheet
                        // holds the serialized sheets that belong to it.
                        string tmpLayerName = ZipClassName.GetLayerFullName(EnumLayerName.WFPGeneral);
                        string sheetLayerName = ZipClassName.GetLayerFullName(EnumLayerName.WFPCoalFaceSheet);
                        string tmpSql = "SELECT RID FROM " + tmpLayerName + " WHERE OperationLogID=@WorkLogID"
                                      + " AND FaceID=@FaceID"
                                      + " AND BoreUseType=@BoreUseType AND GroupID=@GroupID";

                        SqlCommand tmpCmd = new SqlCommand(tmpSql, tmpConn, tmpTAction);
                        tmpCmd.Parameters.Add("@WorkLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                        tmpCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                        tmpCmd.Parameters.Add("@BoreUseType", SqlDbType.Int).Value = (int)m_BoreUseType;
                        tmpCmd.Parameters.Add("@GroupID", SqlDbType.Int).Value = m_BoreGroupID;
                        // The lookup runs inside the transaction, so the update-or-insert decision
                        // and the writes that follow are committed or rolled back together.
                        object obj = tmpCmd.ExecuteScalar();
                        if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                        {
                            IsExitsSheet = true;
                            // The scalar is cast straight to int, which requires the RID column to
                            // be an int type.
                            DeleteGeneralRID = (int)obj;
                        }
                        
                        #endregion

                        #region 2,如果DeleteGeneralRID值不是-1,则表单重复,覆盖原来的数据

                        //2.1 更新总表
                        if (IsExitsSheet)
                        {
                            // With an existing record the row is updated in place. The batch's
                            // trailing SELECT returns the newest RID by RcdTime for this log, face
                            // and use type, so NewGeneralRID can equal DeleteGeneralRID on an
                            // update.
                            tmpSql = "UPDATE " + tmpLayerName + " SET BoreCount=@BoreCount,WorkFaceCoalThickness=@CoalThick,"
                                    + "DistanceToRefPoint=@DistanceToRefPoint,GaugerName=@GaugerName,GaugerDate=@GaugerDate,"
                                    + "OperatorID=@OperatorID,RcdTime=GETDATE(),CycNumber=@CycNumber "
                                    + "WHERE OperationLogID=@WorkLogID AND FaceID=@FaceID  AND BoreUseType=@BoreUseType AND GroupID=@GroupID;"
                                    + "SELECT TOP 1 RID FROM " + tmpLayerName + " WHERE OperationLogID=@WorkLogID AND FaceID=@FaceID "
                                    + "AND BoreUseType=@BoreUseType  ORDER BY RcdTime DESC";
                        }
                        else
                        {
                            // With no existing record a new row is inserted and the same trailing
                            // SELECT returns its RID, since its RcdTime was just set to GETDATE().
                            tmpSql = "INSERT INTO " + tmpLayerName + "(OperationLogID,FaceID,CycNumber,BoreUseType,"
                                    + "BoreCount,GroupID,WorkFaceCoalThickness,DistanceToRefPoint,GaugerName,GaugerDate,"
                                    + "OperatorID,RcdTime) "
                                    + "VALUES(@WorkLogID,@FaceID,@CycNumber,@BoreUseType,@BoreCount,@GroupID,@CoalThick,"
                                    + "@DistanceToRefPoint,@GaugerName,@GaugerDate,@OperatorID,GETDATE());"
                                    + "SELECT TOP 1 RID FROM " + tmpLayerName + " WHERE OperationLogID=@WorkLogID AND FaceID=@FaceID "
                                    + "AND BoreUseType=@BoreUseType  ORDER BY RcdTime DESC";
                        }
                        tmpCmd.CommandText = tmpSql;
                        tmpCmd.Parameters.Clear();
                        tmpCmd.Parameters.Add("@WorkLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                        tmpCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                        tmpCmd.Parameters.Add("@CycNumber", SqlDbType.VarChar).Value = CycNumber;
                        tmpCmd.Parameters.Add("@BoreUseType", SqlDbType.Int).Value = (int)m_BoreUseType;
                        // BoreCount is the face's total bore count, not the count on any one
                        // sheet.
                        tmpCmd.Parameters.Add("@BoreCount", SqlDbType.Int).Value = m_AllBoreInfoList.Count;
                        tmpCmd.Parameters.Add("@GroupID", SqlDbType.Int).Value = m_BoreGroupID;
                        tmpCmd.Parameters.Add("@CoalThick", SqlDbType.Float).Value = dblAvgCoalThick;
                        tmpCmd.Parameters.Add("@DistanceToRefPoint", SqlDbType.Float).Value = distanceToRefPoint;
                        tmpCmd.Parameters.Add("@GaugerName", SqlDbType.VarChar).Value = m_UserBaseInfo.UserName;
                        // m_BoreFinishDate is set by tsbSaveAndPrewarning_Click from the date
                        // cells before this method runs.
                        tmpCmd.Parameters.Add("@GaugerDate", SqlDbType.SmallDateTime).Value = m_BoreFinishDate;
                        tmpCmd.Parameters.Add("@OperatorID", SqlDbType.VarChar).Value = m_UserLoginID;
                        
                        obj = tmpCmd.ExecuteScalar();
                        NewGeneralRID = (int)obj;

                        //2.2 删除原来的表单实例数据
                        if (DeleteGeneralRID != -1)
                        {
                            // The old sheet rows are deleted before the new ones are inserted.
                            // When NewGeneralRID equals DeleteGeneralRID, reversing this order
                            // would delete the rows just written. The RID is an int, so it is
                            // concatenated as digits.
                            tmpSql = "DELETE FROM " + sheetLayerName + " WHERE GeneralRID=" + DeleteGeneralRID.ToString();
                            tmpCmd.CommandText = tmpSql;
                            tmpCmd.Parameters.Clear();
                            tmpCmd.ExecuteNonQuery();
                        }

                        //2.3 向表中添加突出预测表单实例数据
                        string tmpInsertSQL = "INSERT INTO " + sheetLayerName + "(GeneralRID,SheetType,SheetNum,CurBoreCount,CurBoreIDList,SourceSheet,RcdTime) "
                                            + "VALUES(@GeneralRID,@SheetType,@SheetNum,@CurBoreCount,@CurBoreIDList,@SourceSheet,GETDATE())";
                        // One row per sheet is inserted. SheetNum is the 0-based sheet index,
                        // which LoadDraftSheetFromDB and the sheet lists also use as key.
                        tmpCmd.CommandText = tmpInsertSQL;
                        tmpCmd.Parameters.Clear();
                        tmpCmd.Parameters.Add("@GeneralRID", SqlDbType.Int).Value = NewGeneralRID;
                        tmpCmd.Parameters.Add("@SheetType", SqlDbType.Int);
                        tmpCmd.Parameters.Add("@SheetNum", SqlDbType.Int);
                        tmpCmd.Parameters.Add("@CurBoreCount", SqlDbType.Int);
                        tmpCmd.Parameters.Add("@CurBoreIDList", SqlDbType.VarChar);
                        tmpCmd.Parameters.Add("@SourceSheet", SqlDbType.Image);
                        for (int i = 0; i < m_SheetBoreAllotList.Count; i++)
                        {
                            // m_SheetInfoList is read through its key indexer, so its keys must be
                            // exactly 0 to Count-1; a gap would throw and turn into a false
                            // result.
                            EnumOutburstSheetType sheetType = m_SheetInfoList[i].Key;
                            Grid tmpGrid = m_SheetBoreAllotList.Values[i].Value;
                            int tmpBoreCount = m_SheetBoreAllotList.Values[i].Key;
                            string tmpBoreIDStr = string.Empty;
                            // The bore IDs assigned to this sheet are collected in ascending
                            // order. For example, bores 101 and 102 on sheet 0 build ",101,102",
                            // and the leading comma is cut to give "101,102"; a sheet with no
                            // bores stores an empty string.
                            for (int j = 0; j < m_BoreSheetAllotList.Count; j++)
                            {
                                int sheetIdx = m_BoreSheetAllotList.Values[j];
                                if (sheetIdx == i)
                                {
                                    int boreID = m_BoreSheetAllotList.Keys[j];
                                    tmpBoreIDStr += "," + boreID.ToString();
                                }
                            }
                            if (tmpBoreIDStr.Length > 0)
                                tmpBoreIDStr = tmpBoreIDStr.Substring(1);
                            // The grid is switched to print colors while it is serialized, so the
                            // stored sheet shows white input areas. It is switched back both on
                            // the failure path and after success.
                            this.ProcessGridPrintCtrl(i, true);
                            byte[] tmpFileBuff = new byte[0];
                            if (!OutburstSheetUtil.SaveFlexFileToBlod(tmpGrid, out tmpFileBuff))
                            {
                                this.ProcessGridPrintCtrl(i, false);
                                tmpTAction.Rollback();
                                tmpConn.Close();
                                throw new Exception("保存当前预测表单失败");
                            }
                            this.ProcessGridPrintCtrl(i, false);
                            tmpCmd.Parameters["@SheetType"].Value = (int)sheetType;
                            tmpCmd.Parameters["@SheetNum"].Value = i;
                            tmpCmd.Parameters["@CurBoreCount"].Value = tmpBoreCount;
                            tmpCmd.Parameters["@CurBoreIDList"].Value = tmpBoreIDStr;
                            tmpCmd.Parameters["@SourceSheet"].Value = tmpFileBuff;
                            // Zero affected rows is treated like a failure: the transaction is
                            // rolled back and the exception ends in a false result.
                            if (tmpCmd.ExecuteNonQuery() == 0)
                            {
                                tmpTAction.Rollback();
                                tmpConn.Close();
                                throw new Exception("保存当前预测表单失败");
                            }
                        }

                        //2.4 提交总表及对应的单格分配信息到数据库
                        tmpTAction.Commit();
                        tmpConn.Close();
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Any error in the transaction rolls back the general record and all sheet
                        // rows. It is then rethrown to the outer catch, so the caller only sees
                        // false and not the message.
                        tmpTAction.Rollback();
                        tmpConn.Close();
                        throw ex;
                    }
                }
                return true;
                #endregion
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 保存当前突出预测表单值为草稿
        /// </summary>
        private string SaveDraftSheetToDB(EnumOutburstDraftSheetType DraftSheetType)
        {
            // Stores the current grids as a new draft of the current forecast key and returns its
            // generated name. An empty string means a row could not be written; serialization or
            // database errors are rethrown. The caller decides whether the draft was manual or
            // automatic through DraftSheetType.
            try
            {
                string tmpDraftLayerName = ZipClassName.GetLayerFullName(EnumLayerName.WFPCoalFaceDraft);
                string tmpSheetLayerName = ZipClassName.GetLayerFullName(EnumLayerName.WFPCoalFaceDraftSheet);
                using (SqlConnection tmpConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    tmpConn.Open();
                    SqlTransaction tmpTAction = tmpConn.BeginTransaction();
                    int nextSerialNum = 1;
                    // Serial numbers count per forecast key. For example, with drafts 1 and 2
                    // already stored, ISNULL(MAX)+1 gives 3, and with none it gives 1.
                    string tmpSql = "SELECT ISNULL(MAX(SerialNum),0)+1 FROM " + tmpDraftLayerName 
                                  + " WHERE FaceID=@FaceID AND OperationLogID=@WorkLogID AND BoreUseType=@BoreUseType AND GroupID=@GroupID";
                    SqlCommand tmpCmd = new SqlCommand(tmpSql, tmpConn,tmpTAction);
                    tmpCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                    tmpCmd.Parameters.Add("@WorkLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                    tmpCmd.Parameters.Add("@BoreUseType", SqlDbType.Int).Value = (int)m_BoreUseType;
                    tmpCmd.Parameters.Add("@GroupID", SqlDbType.Int).Value = m_BoreGroupID;
                    object obj = tmpCmd.ExecuteScalar();
                    if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                        nextSerialNum = (int)obj;
                    // The draft name joins the face name and serial number, for example
                    // "<face>-3". This is the name shown to the user after a save.
                    string tmpDraftName = m_CurWorkFaceInfo.WorkFaceName + "-" + nextSerialNum.ToString();
                    string boreIDStr = string.Empty;
                    // All bore IDs of the face are stored in ascending order, comma-separated,
                    // with the leading comma removed below.
                    foreach (int boreID in m_AllBoreInfoList.Keys)
                        boreIDStr += "," + boreID.ToString();
                    if (boreIDStr.Length > 0)
                        boreIDStr = boreIDStr.Substring(1);
                    // After the insert, the new draft's RID is read with SELECT MAX(RID) over the
                    // whole draft table, and the per-sheet rows below reference that value.
                    tmpSql = "INSERT INTO " + tmpDraftLayerName + "(DraftName,FaceID,OperationLogID,BoreUseType,BoreCount,BoreIDList,GroupID,SerialNum,SheetCount,SaveMode,OperatorID,RcdTime) "
                           + "VALUES(@DraftName,@FaceID,@WorkLogID,@BoreUseType,@BoreCount,@BoreIDList,@GroupID,@SerialNum,@SheetCount,@SaveMode,@OperatorID,GETDATE());"
                           + "SELECT MAX(RID) FROM " + tmpDraftLayerName;
                    tmpCmd.Parameters.Clear();
                    tmpCmd.CommandText = tmpSql;
                    tmpCmd.Parameters.Add("@DraftName", SqlDbType.VarChar).Value = tmpDraftName;
                    tmpCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                    tmpCmd.Parameters.Add("@WorkLogID", SqlDbType.Int).Value = m_LatestWorkLogID;
                    tmpCmd.Parameters.Add("@BoreUseType", SqlDbType.Int).Value = (int)m_BoreUseType;
                    tmpCmd.Parameters.Add("@BoreCount", SqlDbType.Int).Value = m_AllBoreInfoList.Count;
                    tmpCmd.Parameters.Add("@BoreIDList", SqlDbType.VarChar).Value = boreIDStr;
                    tmpCmd.Parameters.Add("@GroupID", SqlDbType.Int).Value = m_BoreGroupID;
                    tmpCmd.Parameters.Add("@SerialNum", SqlDbType.Int).Value = nextSerialNum;
                    tmpCmd.Parameters.Add("@SheetCount", SqlDbType.Int).Value = m_SheetBoreAllotList.Count;
                    tmpCmd.Parameters.Add("@SaveMode", SqlDbType.Int).Value = (int)DraftSheetType;
                    tmpCmd.Parameters.Add("@OperatorID", SqlDbType.VarChar).Value = m_UserBaseInfo.UserLoginID;
                    obj = tmpCmd.ExecuteScalar();
                    // An empty result rolls back and returns an empty name, which both callers
                    // treat as failure.
                    if (obj == null || string.IsNullOrEmpty(obj.ToString()))
                    {
                        tmpTAction.Rollback();
                        tmpConn.Close();
                        return string.Empty;
                    }
                    int draftRID = (int)obj;

                    // Each sheet row also stores the editable-cell list and the locked ranges as
                    // strings. The serialized grid carries print colors, so these lists are what
                    // lets a loaded draft restore the yellow/gray editing state.
                    tmpSql = "INSERT INTO " + tmpSheetLayerName + "(DraftRID,FaceID,SheetType,SheetNum,CurBoreCount,"
                           + "CurBoreIDList,SourceSheet,InputCellList,NoInputRange,RcdTime) "
                           + "VALUES(@DraftRID,@FaceID,@SheetType,@SheetNum,@CurBoreCount,"
                           + "@CurBoreIDList,@SourceSheet,@InputCellList,@NoInputRange,GETDATE())";
                    tmpCmd.CommandText = tmpSql;
                    tmpCmd.Parameters.Clear();
                    tmpCmd.Parameters.Add("@DraftRID", SqlDbType.Int).Value = draftRID;
                    tmpCmd.Parameters.Add("@FaceID", SqlDbType.VarChar).Value = m_CurWorkFaceInfo.WorkFaceCode;
                    tmpCmd.Parameters.Add("@SheetType", SqlDbType.Int);
                    tmpCmd.Parameters.Add("@SheetNum", SqlDbType.Int);
                    tmpCmd.Parameters.Add("@CurBoreCount", SqlDbType.Int);
                    tmpCmd.Parameters.Add("@CurBoreIDList", SqlDbType.VarChar);
                    tmpCmd.Parameters.Add("@SourceSheet", SqlDbType.Image);
                    tmpCmd.Parameters.Add("@InputCellList", SqlDbType.VarChar);
                    tmpCmd.Parameters.Add("@NoInputRange", SqlDbType.VarChar);
                    for (int i = 0; i < m_SheetBoreAllotList.Count; i++)
                    {
                        EnumOutburstSheetType sheetType = m_SheetInfoList[i].Key;
                        Grid tmpGrid = m_SheetBoreAllotList.Values[i].Value;
                        int tmpBoreCount = m_SheetBoreAllotList.Values[i].Key;
                        string tmpBoreIDStr = string.Empty;
                        for (int j = 0; j < m_BoreSheetAllotList.Count; j++)
                        {
                            int sheetIdx = m_BoreSheetAllotList.Values[j];
                            if (sheetIdx == i)
                                tmpBoreIDStr += "," + m_BoreSheetAllotList.Keys[j].ToString();
                        }
                        if (tmpBoreIDStr.Length > 0)
                            tmpBoreIDStr = tmpBoreIDStr.Substring(1);
                        byte[] tmpFileBuff = null;
                        // As in SaveForecastGeneralInfo, the grid is serialized in print colors
                        // and restored afterwards on both paths. tsbOpenFromDraft_Click recolors
                        // loaded drafts for that reason.
                        this.ProcessGridPrintCtrl(i, true);
                        if (!OutburstSheetUtil.SaveFlexFileToBlod(tmpGrid, out tmpFileBuff))
                        {
                            tmpTAction.Rollback();
                            tmpConn.Close();
                            this.ProcessGridPrintCtrl(i, false);
                            throw new Exception("将当前预测表单保存为草图失败");
                        }
                        this.ProcessGridPrintCtrl(i, false);
                        string tmpCellStr = string.Empty;
                        string noInputRange = string.Empty;
                        // A sheet with no entry in either list stores an empty string, and
                        // LoadDraftSheetFromDB then adds no entry for it.
                        if (m_SheetEditCellList.ContainsKey(i))
                        {
                            List<Cell> tmpCellLst = m_SheetEditCellList[i];
                            tmpCellStr = OutburstSheetUtil.ConvertCellListToString(tmpCellLst);
                        }
                        if (m_SheetNoEditRangeList.ContainsKey(i))
                        {
                            List<Range> tmpNoInputRangeList = m_SheetNoEditRangeList[i];
                            noInputRange = OutburstSheetUtil.ConvertRangeListToString(tmpNoInputRangeList);
                        }
                        tmpCmd.Parameters["@SheetType"].Value = (int)sheetType;
                        tmpCmd.Parameters["@SheetNum"].Value = i;
                        tmpCmd.Parameters["@CurBoreCount"].Value = tmpBoreCount;
                        tmpCmd.Parameters["@CurBoreIDList"].Value = tmpBoreIDStr;
                        tmpCmd.Parameters["@SourceSheet"].Value = tmpFileBuff;
                        tmpCmd.Parameters["@InputCellList"].Value = tmpCellStr;
                        tmpCmd.Parameters["@NoInputRange"].Value = noInputRange;
                        // Zero affected rows rolls back the header row too and returns an empty
                        // name.
                        if (tmpCmd.ExecuteNonQuery() == 0)
                        {
                            tmpTAction.Rollback();
                            tmpConn.Close();
                            return string.Empty;
                        }
                    }
                    tmpTAction.Commit();
                    tmpConn.Close();
                    return tmpDraftName;
                }
            }
            catch (Exception ex)
            {
                // Rethrown so tsbSaveAsDraft_Click can show the message in a dialog and
                // tmrAutoSave_Tick in the status bar.
                throw ex;
            }
        }

        /// <summary>
        /// 从数据库中加载预测表单草图到用户界面上
        /// </summary>
        private bool LoadDraftSheetFromDB(int DraftSheetRID)
        {
            // Appends a tab, grid and list entries for every stored sheet of the draft, keyed by
            // SheetNum. The caller must clear all sheet lists and tabs first, since a key already
            // present makes Add throw. Errors are shown in a message box and give false.
            try
            {
                string tmpSheetLayerName = ZipClassName.GetLayerFullName(EnumLayerName.WFPCoalFaceDraftSheet);
                using (SqlConnection tmpConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    // The draft RID is an int and is concatenated as digits. Ordering by SheetNum
                    // adds the tabs in sheet order, so tab index equals sheet index as the click,
                    // print and export handlers need.
                    string tmpSql = "SELECT SheetType,SheetNum,CurBoreCount,CurBoreIDList,SourceSheet,"
                                  + "InputCellList,NoInputRange "
                                  + "FROM " + tmpSheetLayerName + " WHERE DraftRID=" + DraftSheetRID.ToString()
                                  + " ORDER BY SheetNum ASC";
                    SqlCommand tmpCmd = new SqlCommand(tmpSql, tmpConn);
                    tmpConn.Open();
                    SqlDataReader tmpReader = tmpCmd.ExecuteReader();
                    while (tmpReader.Read())
                    {
                        EnumOutburstSheetType sheetType = (EnumOutburstSheetType)tmpReader.GetInt32(0);
                        int sheetNum = tmpReader.GetInt32(1);
                        int boreCount = tmpReader.GetInt32(2);
                        // CurBoreIDList is read without a DBNull check, while SourceSheet,
                        // InputCellList and NoInputRange fall back to an empty value when null.
                        string boreIDStr = tmpReader.GetString(3);
                        byte[] sourceSheet = new byte[0];
                        if (!tmpReader.IsDBNull(4))
                            sourceSheet = (byte[])tmpReader.GetValue(4);
                        string cellStr = tmpReader.IsDBNull(5) ? "" : tmpReader.GetString(5);
                        string noInputRange = tmpReader.IsDBNull(6) ? "" : tmpReader.GetString(6);

                        string capationLeft = "表单" + OutburstSheetUtil.CUpperSheetPostfixNum[sheetNum];
                        string capationCenter = m_CurWorkFaceInfo.WorkFaceName + "工作面防突措施孔终孔报告单(" + OutburstSheetUtil.CUpperSheetPostfixNum[sheetNum] + ")";
                        TabPage tmpTabPage = new TabPage(capationLeft);
                        tabCtrlMain.TabPages.Add(tmpTabPage);
                        Grid tmpGrid = new Grid();
                        // The same click handler as in AllotBoreAndCreateGrid is attached, so bore
                        // descriptions can be entered on a reloaded draft.
                        tmpGrid.Click += new FlexCell.Grid.ClickEventHandler(this.ActiveSheetGrid_Click);
                        tmpGrid.Dock = DockStyle.Fill;
                        tmpGrid.Rows = 2;
                        tmpGrid.Cols = 2;
                        tmpGrid.SelectionMode = SelectionModeEnum.Cells;
                        tmpTabPage.Controls.Add(tmpGrid);
                        // The stored grid replaces the 2x2 placeholder layout, the same way
                        // LoadFromXML does for new sheets.
                        OutburstSheetUtil.LoadFlexFileFromBlod(tmpGrid, sourceSheet);
                        m_SheetInfoList.Add(sheetNum, new KeyValuePair<EnumOutburstSheetType, string>(sheetType, capationCenter));
                        m_SheetBoreAllotList.Add(sheetNum, new KeyValuePair<int, Grid>(boreCount, tmpGrid));
                        // Pieces that do not parse, such as the single empty piece that splitting
                        // an empty string gives, are skipped. A bore ID listed on two sheets makes
                        // Add throw.
                        string[] boreIDS = boreIDStr.Split(',');
                        if (boreIDS.Length > 0)
                        {
                            for (int i = 0; i < boreIDS.Length; i++)
                            {
                                int bID = 0;
                                if (int.TryParse(boreIDS[i], out bID))
                                    m_BoreSheetAllotList.Add(bID, sheetNum);

                            }
                        }
                        List<Cell> tmpCellLst = OutburstSheetUtil.ConvertStringToCellList(tmpGrid, cellStr);
                        // Only non-empty lists are stored, so the ContainsKey checks elsewhere
                        // treat a missing sheet as having no editable cells or locked ranges.
                        if (tmpCellLst != null && tmpCellLst.Count > 0)
                            m_SheetEditCellList.Add(sheetNum, tmpCellLst);
                        List<Range> tmpNoInputList = OutburstSheetUtil.ConvertStringToRangeList(tmpGrid, noInputRange);
                        if (tmpNoInputList != null && tmpNoInputList.Count > 0)
                            m_SheetNoEditRangeList.Add(sheetNum, tmpNoInputList);
                    }
                    
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// 检查每个表单上对应的钻孔
        /// </summary>
        /// <returns></returns>
        private bool CheckAndUpdateBoreInfo()
        {
            // Used after a draft is loaded. It rewrites each sheet's bore columns from
            // m_AllBoreInfoList, so the draft shows the bores' current data, then reinitializes
            // and redraws the sketch. It returns the sketch result, or false on any error.
            try
            {  
                //1,重置每个空格中的钻孔数据
                int tmpFinishBoreCount = 0;
                for (int i = 0; i < m_SheetInfoList.Count; i++)
                {
                    EnumOutburstSheetType sheetType = m_SheetInfoList[i].Key;
                    Grid tmpGrid = m_SheetBoreAllotList.Values[i].Value;
                    int tmpBoreCount = m_SheetBoreAllotList.Values[i].Key;
                    // Bores are taken from m_AllBoreInfoList in ascending BoreID order, continuing
                    // across sheets through tmpFinishBoreCount, the same walk
                    // LoadWorkFaceInfoToSheet used when the sheets were first built.
                    for (int j = 0; j < m_SheetBoreAllotList.Values[i].Key; j++)
                    {
                        WorkFaceBoreInfo tmpWorkFaceBoreInfo = null;
                        int tmpAllotBoreIdx = tmpFinishBoreCount + j;
                        int rowIdx = 0;
                        if (m_AllBoreInfoList.Count < tmpAllotBoreIdx)
                            throw new Exception("钻孔在表单中分配错误");
                        // An index past the last bore throws, and the catch turns that into false.
                        tmpWorkFaceBoreInfo = m_AllBoreInfoList.Values[tmpAllotBoreIdx];
                        // Each bore takes two rows, one per indicator, and its info goes on the
                        // first. For example, the third bore on a head sheet (j = 2) lands on row
                        // 20 + 4 = 24, and on a foot sheet on row 4 + 4 = 8.
                        if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                            rowIdx = CHeadTopDepthValueRowIdx + 2 * j;
                        else
                            rowIdx = CFootTopDepthValueRowIdx + 2 * j;
                        Cell tmpCell = tmpGrid.Cell(rowIdx, 2);
                        tmpCell.Text = tmpWorkFaceBoreInfo.BoreName;
                        tmpCell = tmpGrid.Cell(rowIdx, 3);
                        tmpCell.Text = tmpWorkFaceBoreInfo.BoreDepth.ToString();
                        tmpCell = tmpGrid.Cell(rowIdx, 4);
                        tmpCell.Text = tmpWorkFaceBoreInfo.BoreR.ToString();
                        tmpCell = tmpGrid.Cell(rowIdx, 5);
                        tmpCell.Text = tmpWorkFaceBoreInfo.BoreQJ.ToString();
                        tmpCell = tmpGrid.Cell(rowIdx, 6);
                        // Only month and day are shown; for example, a bore date of 5 March gives
                        // "3/5".
                        string tmpTime = tmpWorkFaceBoreInfo.BoreDate.Month.ToString() + "/" + tmpWorkFaceBoreInfo.BoreDate.Day.ToString();
                        tmpCell.Text = tmpTime;
                        tmpCell = tmpGrid.Cell(rowIdx, 7);
                        // Class text longer than one character is cut to its first character;
                        // empty or one-character text is kept as is.
                        if (tmpWorkFaceBoreInfo.Class.Length < 2)
                            tmpCell.Text = tmpWorkFaceBoreInfo.Class;
                        else
                            tmpCell.Text = tmpWorkFaceBoreInfo.Class.Substring(0, 1);
                    }
                    tmpFinishBoreCount += tmpBoreCount;
                }

                //2.加载钻孔平面图
                string layerFullName = ZipClassName.GetLayerFullName(EnumLayerName.DesignTunnel, EnumGeometryType.Line);
                // A main map, when present, takes precedence over the layer passed to the third
                // ShowForecastSheet overload.
                IFeatureLayer designTunnLayer = m_pMainMap != null ? MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_pMainMap, layerFullName) : m_DesignTunnLayer;
                CurBoreSketchCtrl.InitBoreSketchUIControl(m_CurWorkFaceInfo, designTunnLayer);
                return LoadBoreSketchMap();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 初始化各个控件
        /// </summary>
        private void InitUIControl(bool IsEdit, bool IsLoadSheet)
        {
            // Two states. Editing enables saving, cancelling, printing and the grids, and disables
            // New. Not editing enables New and disables the save items, cancel and the grids;
            // IsLoadSheet then decides whether print, preview and export stay usable for sheets
            // still on screen.
            if (IsEdit)
            {
                //处理新建保存界面
                tsbNew.Enabled = false;
                // The Save drop-down stays enabled in both states so its "save settings" item can
                // always be reached.
                tsbSave.Enabled = true;
                tsbSaveAsDraft.Enabled = true;
                tsbSaveAndPrewarning.Enabled = true;
                tsbSaveSetting.Enabled = true;
                tsbCancel.Enabled = true;
                tsbPrintSet.Enabled = true;
                tsbExport.Enabled = true;
                tsbPreview.Enabled = true;
                tsbPrint.Enabled = true;
                for (int i = 0; i < m_SheetBoreAllotList.Count; i++)
                {
                    Grid tmpGrid = m_SheetBoreAllotList.Values[i].Value;
                    tmpGrid.Enabled = true;
                }
            }
            else
            {
                tsbNew.Enabled = true;
                // The drop-down is still enabled in the idle state, but its two saving items are
                // turned off just below.
                tsbSave.Enabled = true;
                tsbSaveAsDraft.Enabled = false;
                tsbSaveAndPrewarning.Enabled = false;
                tsbSaveSetting.Enabled = true;
                tsbCancel.Enabled = false;
                // After a successful save the sheets remain displayed, and
                // tsbSaveAndPrewarning_Click passes true so they can still be printed or exported.
                if (IsLoadSheet)
                {
                    tsbPrintSet.Enabled = true;
                    tsbExport.Enabled = true;
                    tsbPreview.Enabled = true;
                    tsbPrint.Enabled = true;
                }
                else
                {
                    tsbPrintSet.Enabled = false;
                    tsbExport.Enabled = false;
                    tsbPreview.Enabled = false;
                    tsbPrint.Enabled = false;
                }
                for (int i = 0; i < m_SheetBoreAllotList.Count; i++)
                {
                    Grid tmpGrid = m_SheetBoreAllotList.Values[i].Value;
                    // Disabling the grids blocks edits and the click handler that opens bore
                    // descriptions.
                    tmpGrid.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 在打印预览或打印的过程中控制
        /// </summary>
        /// <param name="SheetGridIdx">Grid对应表单的索引</param>
        /// <param name="WillPrintPreview">是否将出这个这个过程,如果是false,则退出这个这个过程</param>
        private void ProcessGridPrintCtrl(int SheetGridIdx, bool WillPrintPreview)
        {
            // Calls come in pairs around printing, previewing, exporting and serialization. true
            // paints editable cells and locked ranges white for output, and false repaints
            // editable cells yellow and locked ranges gray. Skipping the second call would leave a
            // sheet looking all white while still being edited.
            if (WillPrintPreview)
            {
                if (m_SheetEditCellList.ContainsKey(SheetGridIdx))
                {
                    List<Cell> tmpCellList = m_SheetEditCellList[SheetGridIdx];
                    foreach (Cell item in tmpCellList)
                    {
                        Cell tmpCell = item;
                        tmpCell.BackColor = CPrintInputRangeColor;
                    }
                }
                if (m_SheetNoEditRangeList.ContainsKey(SheetGridIdx))
                {
                    List<Range> tmpRangeList = m_SheetNoEditRangeList[SheetGridIdx];
                    foreach (Range item in tmpRangeList)
                    {
                        Range tmpRange = item;
                        tmpRange.BackColor = CPrintInputRangeColor;
                    }
                }
            }
            else
            {
                if (m_SheetEditCellList.ContainsKey(SheetGridIdx))
                {
                    List<Cell> tmpCellList = m_SheetEditCellList[SheetGridIdx];
                    foreach (Cell item in tmpCellList)
                    {
                        Cell tmpCell = item;
                        tmpCell.BackColor = CEditInputRangeColor;
                    }
                }
                if (m_SheetNoEditRangeList.ContainsKey(SheetGridIdx))
                {
                    List<Range> tmpRangeList = m_SheetNoEditRangeList[SheetGridIdx];
                    foreach (Range item in tmpRangeList)
                    {
                        Range tmpRange = item;
                        tmpRange.BackColor = CNoInputRangeColor;
                    }
                }
            }
        }

        /// <summary>
        /// 在本函数中初始化空表单
        /// </summary>
        /// <param name="AllBoreCount">工作面总共需要由表单输入的钻孔数量</param>
        /// <returns>这次新生成的所有表单代表的面板集合</returns>
        private SortedList<int, KeyValuePair< EnumOutburstSheetType , string>> AllotBoreAndCreateGrid(int AllBoreCount)
        {
            // Creates the tabs and empty grids and decides how many bores each sheet holds,
            // writing counts and grids into m_SheetBoreAllotList. It returns the matching type and
            // caption list, which the caller assigns to m_SheetInfoList, so both lists are rebuilt
            // from index 0.
            SortedList<int, KeyValuePair<EnumOutburstSheetType , string>> tmpNewSheetList = new SortedList<int, KeyValuePair<EnumOutburstSheetType , string>>();
            try
            {
                //1,检查是否有上次遗留下的表单，是则先处理
                if (m_SheetBoreAllotList.Count > 0)
                {                   
                    // Only m_SheetBoreAllotList is reset here; m_SheetInfoList is replaced by the
                    // caller with the returned list.
                    m_SheetBoreAllotList.Clear();
                }
                // The tabs are cleared so that tab index equals sheet index for the sheets added
                // below.
                tabCtrlMain.TabPages.Clear();
                
                //2.计算这个工作面需要由几个表头表单表达
                int tmpNeedSheet = (AllBoreCount + CSuttportCountPerSheet - 1) / CSuttportCountPerSheet;
                EnumOutburstSheetType curSheetType = EnumOutburstSheetType.CoalFaceHeadSheet;
                int allottedBoreCount = 0;
                int allottedFootBoreCount = 0;
                // The number of head sheets is the bore count divided by 27
                // (CSuttportCountPerSheet), rounded up, because each head sheet holds 27
                // support-list columns. Each head sheet takes at most 13 bores for the value rows.
                // For example, 30 bores need (30 + 26) / 27 = 2 head sheets with 13 bores each.
                for (int i = 0; i < tmpNeedSheet; i++)
                {
                    int tmpAllotHeadCount = 0;
                    // The last head sheet takes whatever is left when fewer than 13 remain; with
                    // 10 bores, the single head sheet gets 10.
                    if (AllBoreCount - allottedBoreCount < CHeadMaxBoreCount)
                        tmpAllotHeadCount = AllBoreCount - allottedBoreCount;
                    else
                    {
                        tmpAllotHeadCount = CHeadMaxBoreCount;
                    }
                    allottedBoreCount += tmpAllotHeadCount;
                    // The tab title is "表" plus the sheet's number from CUpperSheetPostfixNum. The
                    // caption built from it is later prefixed with the face name by
                    // LoadWorkFaceInfoToSheet.
                    TabPage tmpTabPage = new TabPage("表" + OutburstSheetUtil.CUpperSheetPostfixNum[i]);
                    tabCtrlMain.TabPages.Add(tmpTabPage);
                    // The grid starts as a 2x2 placeholder; LoadInputSheetTemplet replaces its
                    // whole layout from the XML template.
                    Grid tmpGrid = new Grid();
                    tmpGrid.Click += new FlexCell.Grid.ClickEventHandler(this.ActiveSheetGrid_Click);
                    tmpGrid.Dock = DockStyle.Fill;
                    tmpGrid.Rows = 2;
                    tmpGrid.Cols = 2;
                    tmpGrid.SelectionMode = SelectionModeEnum.Cells;
                    tmpTabPage.Controls.Add(tmpGrid);
                    string tmpCapation = "工作面防突措施孔终孔报告单(" + tmpTabPage.Text + ")";
                    tmpNewSheetList.Add(i, new KeyValuePair<EnumOutburstSheetType, string>(curSheetType, tmpCapation));
                    m_SheetBoreAllotList.Add(i, new KeyValuePair<int, Grid>(tmpAllotHeadCount, tmpGrid));
                }
                // When the head sheets took every bore, an empty foot sheet with 0 bores is still
                // added, because ValidateUIData reads the critical-value and maximum cells from
                // the last sheet, which must be a foot sheet. For example, 10 bores give head
                // sheet 0 with 10 bores and foot sheet 1 with none.
                if (allottedBoreCount == AllBoreCount)
                {
                    //全部钻孔已经分配完成
                    //生成一个空Footsheet,用于捕捉指标的临界值
                    TabPage tmpTabPage = new TabPage("表" + OutburstSheetUtil.CUpperSheetPostfixNum[tmpNewSheetList.Count]);
                    tabCtrlMain.TabPages.Add(tmpTabPage);
                    Grid tmpGrid = new Grid();
                    tmpGrid.Click += new FlexCell.Grid.ClickEventHandler(this.ActiveSheetGrid_Click);
                    tmpGrid.Dock = DockStyle.Fill;
                    tmpGrid.Rows = 2;
                    tmpGrid.Cols = 2;
                    tmpGrid.SelectionMode = SelectionModeEnum.Cells;
                    tmpTabPage.Controls.Add(tmpGrid);
                    curSheetType = EnumOutburstSheetType.CoalFaceFootSheet;
                    string tmpCapation = "工作面防突措施孔终孔报告单(" + tmpTabPage.Text +")";
                    int idx = tmpNewSheetList.Count;
                    tmpNewSheetList.Add(idx, new KeyValuePair<EnumOutburstSheetType, string>(curSheetType, tmpCapation));
                    m_SheetBoreAllotList.Add(idx, new KeyValuePair<int, Grid>(0, tmpGrid));

                }
                else
                {
                    curSheetType = EnumOutburstSheetType.CoalFaceFootSheet;
                    // The remaining bores go on foot sheets of up to 19 each, rounded up. For
                    // example, 60 bores give 3 head sheets with 39 bores, then (21 + 18) / 19 = 2
                    // foot sheets holding 19 and 2.
                    int tmpNeedFootSheet = (AllBoreCount - allottedBoreCount + CFootMaxBoreCount - 1) / CFootMaxBoreCount;
                    for (int i = 0; i < tmpNeedFootSheet; i++)
                    {
                        int tmpAllotHeadCount = 0;
                        // Foot sheet indexes continue after the head sheets, so keys stay
                        // contiguous from 0.
                        int tmpTotalIdx = tmpNeedSheet + i;
                        if (AllBoreCount - allottedBoreCount - allottedFootBoreCount < CFootMaxBoreCount)
                            tmpAllotHeadCount = AllBoreCount - allottedBoreCount - allottedFootBoreCount;
                        else
                            tmpAllotHeadCount = CFootMaxBoreCount;
                        allottedFootBoreCount += tmpAllotHeadCount;
                        TabPage tmpTabPage = new TabPage("表" + OutburstSheetUtil.CUpperSheetPostfixNum[tmpTotalIdx]);
                        tabCtrlMain.TabPages.Add(tmpTabPage);
                        Grid tmpGrid = new Grid();
                        tmpGrid.Click += new FlexCell.Grid.ClickEventHandler(this.ActiveSheetGrid_Click);
                        tmpGrid.Dock = DockStyle.Fill;
                        tmpGrid.Rows = 2;
                        tmpGrid.Cols = 2;
                        tmpGrid.SelectionMode = SelectionModeEnum.Cells;
                        tmpTabPage.Controls.Add(tmpGrid);
                        string tmpCapation = "工作面防突措施孔终孔报告单(" + tmpTabPage.Text + ")";
                        tmpNewSheetList.Add(tmpTotalIdx, new KeyValuePair<EnumOutburstSheetType, string>(curSheetType, tmpCapation));
                        m_SheetBoreAllotList.Add(tmpTotalIdx, new KeyValuePair<int, Grid>(tmpAllotHeadCount, tmpGrid));
                    }
                }
                return tmpNewSheetList;
            }
            catch (Exception)
            {
                // On an error the sheets built so far are returned, and m_SheetBoreAllotList holds
                // the same partial set.
                return tmpNewSheetList;
            }
        }

        /// <summary>
        /// 根据单击的行标获取行标对应的钻孔ID
        /// </summary>
        /// <param name="CurSheetIdx">当前表单的列表ID</param>
        /// <param name="FullRowIdx">完整的行标</param>
        private int GetBoreIDFromUIGrid(int CurSheetIdx, int FullRowIdx)
        {
            // Maps a clicked or scanned grid row to a BoreID, or -1 when the row lies past the
            // assigned bores or a lookup fails.
            try
            {
                EnumOutburstSheetType sheetType = m_SheetInfoList[CurSheetIdx].Key;
                int tmpRowPoint = 0;
                if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                    tmpRowPoint = CHeadTopDepthValueRowIdx;
                else
                    tmpRowPoint = CFootTopDepthValueRowIdx;
                // Each bore spans two rows, so both its first- and second-indicator rows map to
                // the same local index. For example, head-sheet row 23 gives (23 - 20) / 2 = 1,
                // the second bore.
                int localBoreIdx = (FullRowIdx - tmpRowPoint) / 2;
                int totalBoreIdx = localBoreIdx;
                // Adding the bore counts of all earlier sheets turns the local index into a
                // face-wide index. For example, foot-sheet row 8 after a 13-bore head sheet gives
                // 2 + 13 = 15.
                for (int k = 0; k < CurSheetIdx; k++)
                    totalBoreIdx += m_SheetBoreAllotList.Values[k].Key;
                // m_BoreSheetAllotList is sorted by BoreID, and bores were placed in ascending
                // BoreID order, so its index-th key is the bore on that row.
                if (totalBoreIdx < m_BoreSheetAllotList.Count)
                    return m_BoreSheetAllotList.Keys[totalBoreIdx];
                else
                    return -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 加载采煤工作面预测表单空模板,头表及尾表各一份
        /// </summary>
        private bool LoadInputSheetTemplet()
        {
            // Loads the head or foot template into every grid, adapts the value rows for
            // indicators measured every 2 m, and rebuilds m_SheetEditCellList from the template's
            // colored cells. It must run after AllotBoreAndCreateGrid and before
            // LoadWorkFaceInfoToSheet, which removes cells from that list. Errors are logged and
            // give false.
            try
            {
                string tmpFaceHeadFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SheetTemplet", CHeadSheetTempletName);
                string tmpFaceFootFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SheetTemplet", CFootSheetTempletName);
                if(!System.IO.File.Exists(tmpFaceHeadFullFileName) 
                    || !System.IO.File.Exists(tmpFaceFootFullFileName))
                    throw new Exception("未找到采煤工作面突出预测表单模板文件,请重新安装本产品");

                bool LoadFlg = false;                
                for (int i = 0; i < m_SheetInfoList.Count; i++)
                {
                    Grid tmpGrid = m_SheetBoreAllotList.Values[i].Value;
                    EnumOutburstSheetType sheetType = m_SheetInfoList[i].Key;
                    if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                    {
                        // LoadFromXML replaces the placeholder grid's rows, columns, formats and
                        // colors with the template's.
                        LoadFlg = tmpGrid.LoadFromXML(tmpFaceHeadFullFileName);
                        if (LoadFlg)
                        {
                            // The header above the value rows shows both indicator names, for
                            // example "K1,h2值".
                            Cell tmpCell = tmpGrid.Cell(18,8);
                            tmpCell.Text = m_CurInputValue.FirstGuiEnName +"," + m_CurInputValue.SecondGuiEnName  +"值";
                            //处理新的超前预测台帐
                            if (m_CurInputValue.FirstIs2MeterValue)
                            {
                                //合并单元格
                                for (int oldColIdx = CStartDepthColIdx; oldColIdx < CEndDepthColIdx; oldColIdx += 4)
                                {
                                    // For a first indicator measured every 2 m, the first bore's
                                    // value row is merged in blocks of four columns: 8-11, 12-15
                                    // and so on to 32-35, seven cells in total. The loop stops
                                    // before column 36, which holds the bore description.
                                    FlexCell.Range tmpMergeRange = tmpGrid.Range(CHeadTopDepthValueRowIdx, oldColIdx, CHeadTopDepthValueRowIdx, oldColIdx + 3);
                                    tmpMergeRange.Merge();
                                }
                                //粘贴合并行
                                FlexCell.Range tmpCopyRange = tmpGrid.Range(CHeadTopDepthValueRowIdx, CStartDepthColIdx, 
                                                                                        CHeadTopDepthValueRowIdx, CStartDepthColIdx + 24);
                                // The merged row segment is copied through the grid selection so
                                // its merged layout can be pasted.
                                tmpCopyRange.SelectCells();
                                tmpGrid.Selection.CopyData();
                                // The layout is pasted onto the first-indicator row of every later
                                // bore (rows 22, 24 and so on to the grid end), so all rows match
                                // the 4-column step that validation and gathering use.
                                for (int row = CHeadTopDepthValueRowIdx + 2; row < tmpGrid.Rows; row += 2)
                                {
                                    tmpCopyRange = tmpGrid.Range(row, CStartDepthColIdx, 
                                                                 row, CStartDepthColIdx + 26);
                                    tmpCopyRange.SelectCells();
                                    tmpGrid.Selection.PasteData();
                                }
                            }
                            // The same merge-and-paste is applied to the second-indicator rows,
                            // which are the odd rows 21, 23 and so on.
                            if (m_CurInputValue.SecondIs2MeterValue)
                            {
                                //合并单元格
                                for (int oldColIdx = CStartDepthColIdx; oldColIdx < CEndDepthColIdx; oldColIdx += 4)
                                {
                                    FlexCell.Range tmpMergeRange = tmpGrid.Range(CHeadTopDepthValueRowIdx + 1, oldColIdx, CHeadTopDepthValueRowIdx + 1, oldColIdx + 3);
                                    tmpMergeRange.Merge();
                                }
                                //粘贴合并行
                                FlexCell.Range tmpCopyRange = tmpGrid.Range(CHeadTopDepthValueRowIdx + 1, CStartDepthColIdx,
                                                                                        CHeadTopDepthValueRowIdx + 1, CStartDepthColIdx + 24);
                                tmpCopyRange.SelectCells();
                                tmpGrid.Selection.CopyData();
                                for (int row = CHeadTopDepthValueRowIdx + 2; row < tmpGrid.Rows; row += 2)
                                {
                                    tmpCopyRange = tmpGrid.Range(row + 1, CStartDepthColIdx,
                                                                 row + 1, CStartDepthColIdx + 26);
                                    tmpCopyRange.SelectCells();
                                    tmpGrid.Selection.PasteData();
                                }
                            }
                            // The selection is moved to cell (2, 6), the first footage cell
                            // checked by ValidateUIData, so the pasted block is no longer
                            // selected.
                            FlexCell.Range tmpSelectRange = tmpGrid.Range(2, 6, 2, 6);
                            tmpSelectRange.SelectCells();

                        }
                    }
                    else
                    {
                        LoadFlg = tmpGrid.LoadFromXML(tmpFaceFootFullFileName);
                        if (LoadFlg)
                        {
                            Cell tmpCell = tmpGrid.Cell(CFootTopDepthValueRowIdx - 2, CStartDepthColIdx);
                            // On a foot sheet, the value-row header sits two rows above the first
                            // bore row.
                            tmpCell.Text = m_CurInputValue.FirstGuiEnName + "," + m_CurInputValue.SecondGuiEnName + "值";
                            // Labels for the critical-value cells that ValidateUIData reads at row
                            // 42, columns 45 and 48.
                            tmpCell = tmpGrid.Cell(CFootBottomDepthValueRowIdx, 44);
                            tmpCell.Text = m_CurInputValue.FirstGuiEnName;
                            tmpCell = tmpGrid.Cell(CFootBottomDepthValueRowIdx, 47);
                            tmpCell.Text = m_CurInputValue.SecondGuiEnName;

                            // Labels for the maximum-value cells that ValidateUIData reads at row
                            // 44, columns 44 and 54.
                            tmpCell = tmpGrid.Cell(44, 39);
                            tmpCell.Text = "最大" + m_CurInputValue.FirstGuiEnName + "值";
                            tmpCell = tmpGrid.Cell(44, 50);
                            tmpCell.Text = "最大" + m_CurInputValue.SecondGuiEnName + "值";
                            
                            //处理新的超前预测台帐
                            if (m_CurInputValue.FirstIs2MeterValue)
                            {
                                //合并单元格
                                for (int oldColIdx = CStartDepthColIdx; oldColIdx < CEndDepthColIdx; oldColIdx += 4)
                                {
                                    FlexCell.Range tmpMergeRange = tmpGrid.Range(CFootTopDepthValueRowIdx, oldColIdx, CFootTopDepthValueRowIdx, oldColIdx + 3);
                                    tmpMergeRange.Merge();
                                }
                                //粘贴合并行
                                FlexCell.Range tmpCopyRange = tmpGrid.Range(CFootTopDepthValueRowIdx, CStartDepthColIdx,
                                                                                        CFootTopDepthValueRowIdx, CStartDepthColIdx + 24);
                                tmpCopyRange.SelectCells();
                                tmpGrid.Selection.CopyData();
                                // On foot sheets the paste stops before row 42, so the
                                // critical-value area below the bore rows keeps its template
                                // layout.
                                for (int row = CFootTopDepthValueRowIdx + 2; row < CFootBottomDepthValueRowIdx; row += 2)
                                {
                                    tmpCopyRange = tmpGrid.Range(row, CStartDepthColIdx,
                                                                 row, CStartDepthColIdx +26);
                                    tmpCopyRange.SelectCells();
                                    tmpGrid.Selection.PasteData();
                                }
                            }
                            if (m_CurInputValue.SecondIs2MeterValue)
                            {
                                //合并单元格
                                for (int oldColIdx = CStartDepthColIdx; oldColIdx < CEndDepthColIdx; oldColIdx += 4)
                                {
                                    FlexCell.Range tmpMergeRange = tmpGrid.Range(CFootTopDepthValueRowIdx + 1, oldColIdx, CFootTopDepthValueRowIdx + 1, oldColIdx + 3);
                                    tmpMergeRange.Merge();
                                }
                                //粘贴合并行
                                FlexCell.Range tmpCopyRange = tmpGrid.Range(CFootTopDepthValueRowIdx + 1, CStartDepthColIdx,
                                                                                        CFootTopDepthValueRowIdx + 1, CStartDepthColIdx + 24);
                                tmpCopyRange.SelectCells();
                                tmpGrid.Selection.CopyData();
                                for (int row = CFootTopDepthValueRowIdx + 2; row < CFootBottomDepthValueRowIdx; row += 2)
                                {
                                    tmpCopyRange = tmpGrid.Range(row + 1, CStartDepthColIdx,
                                                                 row + 1, CStartDepthColIdx + 26);
                                    tmpCopyRange.SelectCells();
                                    tmpGrid.Selection.PasteData();
                                }
                            }
                            FlexCell.Range tmpSelectRange = tmpGrid.Range(2, 6, 2, 6);
                            tmpSelectRange.SelectCells();
                        }
                    }
                    // A template that fails to load stops the loop; the catch logs it and returns
                    // false.
                    if (!LoadFlg)
                        throw new Exception("从采煤工作面突出预测表单模板加载到用户界面失败,请与开发商联系");
                }

                //处理当前加载出来的两个表单文件中可编辑的表格
                m_SheetEditCellList.Clear();
                // The template marks input cells by a non-white fill. Every such cell, skipping
                // row 0 and column 0, becomes an editable cell of that sheet.
                for (int i = 0; i < m_SheetBoreAllotList.Count; i++)
                {
                    Grid tmpGrid = m_SheetBoreAllotList.Values[i].Value;
                    List<Cell> tmpEditList = new List<Cell>();
                    for (int row = 1; row < tmpGrid.Rows; row++)
                    {
                        for (int col = 1; col < tmpGrid.Cols; col++)
                        {
                            Cell tmpCell = tmpGrid.Cell(row, col);
                            if (tmpCell.BackColor != Color.White)
                            {
                                tmpEditList.Add(tmpCell);
                            }
                        }
                    }
                    m_SheetEditCellList.Add(i, tmpEditList);
                    // The grid background is set to the print color, so only the listed cells and
                    // locked ranges carry edit colors.
                    tmpGrid.BackColor = CPrintInputRangeColor;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged, not shown; tsbNew_Click stops silently on false, and the Load
                // handler goes on regardless.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 将WorkFaceBoreInfo实例加载到对应的突出预测表单模板中 
        /// </summary>
        /// <param name="CurWorkFaceBaseInfo">要加载的钻孔信息所属的工作面</param>
        private SortedList<int, int> LoadWorkFaceInfoToSheet(WorkFaceBaseInfo CurWorkFaceBaseInfo)
        {
            // Writes each sheet's caption, the date cells and every bore's basic info. It then
            // locks the unused bore rows of sheets that are not full and removes their cells from
            // m_SheetEditCellList. The returned BoreID-to-sheet map is assigned by callers to
            // m_BoreSheetAllotList; an empty map stops them.
            SortedList<int, int> tmpBoreIDToSheetAllotList = new SortedList<int,int>();
            try
            {
                m_BoreSheetAllotList.Clear();
                // Both lists are cleared here because the returned map replaces the first, and
                // this method rebuilds the second; LoadBoreInfoToLevelArea adds more ranges
                // afterwards.
                m_SheetNoEditRangeList.Clear();

                //1.加载表尾中每个测定钻孔信息
                int tmpFinishedBoreCount = 0;
                for (int i = 0; i < m_SheetInfoList.Count; i++)
                {
                    EnumOutburstSheetType sheetType = m_SheetInfoList[i].Key;
                    Grid tmpSheet = m_SheetBoreAllotList.Values[i].Value;
                    Cell tmpCell = null;
                    if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                    {
                        // The stored caption is prefixed with the face name and locked so the
                        // title cannot be edited.
                        string tmpCapationStr = CurWorkFaceBaseInfo.WorkFaceName + m_SheetInfoList[i].Value;
                        tmpCell = tmpSheet.Cell(1, 1);
                        tmpCell.Text = tmpCapationStr;
                        tmpCell.Locked = true;
                        tmpCell = tmpSheet.Cell(2, 40);
                        // The year, month and day cells start with today's date. ValidateUIData
                        // and tsbSaveAndPrewarning_Click read them back as the date the measures
                        // were carried out.
                        tmpCell.Text = DateTime.Now.Year.ToString();
                        tmpCell = tmpSheet.Cell(2, 46);
                        tmpCell.Text = DateTime.Now.Month.ToString();
                        tmpCell = tmpSheet.Cell(2, 50);
                        tmpCell.Text = DateTime.Now.Day.ToString();
                    }
                    else
                    {
                        string tmpCapationStr = CurWorkFaceBaseInfo.WorkFaceName + m_SheetInfoList[i].Value;
                        tmpCell = tmpSheet.Cell(1, 1);
                        tmpCell.Text = tmpCapationStr;
                        tmpCell.Locked = true;
                    }
                    int boreCount = m_SheetBoreAllotList.Values[i].Key;
                    for (int j = 0; j < m_SheetBoreAllotList.Values[i].Key; j++)
                    {
                        WorkFaceBoreInfo tmpWorkFaceBoreInfo = null;
                        int tmpAllotBoreIdx = tmpFinishedBoreCount + j;
                        int rowIdx = 0;
                        if (m_AllBoreInfoList.Count < tmpAllotBoreIdx)
                            throw new Exception("钻孔在表单中分配错误");
                        tmpWorkFaceBoreInfo = m_AllBoreInfoList.Values[tmpAllotBoreIdx];
                        // Each bore is mapped to the sheet it lands on; these are the sheet
                        // indexes GetBoreIDFromUIGrid and the save methods rely on.
                        tmpBoreIDToSheetAllotList.Add(tmpWorkFaceBoreInfo.BoreID, i);
                        if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                            rowIdx = CHeadTopDepthValueRowIdx + 2 * j;
                        else
                            rowIdx = CFootTopDepthValueRowIdx + 2 * j;
                        tmpCell = tmpSheet.Cell(rowIdx, 2);
                        tmpCell.Text = tmpWorkFaceBoreInfo.BoreName;
                        tmpCell = tmpSheet.Cell(rowIdx, 3);
                        tmpCell.Text = tmpWorkFaceBoreInfo.BoreDepth.ToString();
                        tmpCell = tmpSheet.Cell(rowIdx, 4);
                        tmpCell.Text = tmpWorkFaceBoreInfo.BoreR.ToString();
                        tmpCell = tmpSheet.Cell(rowIdx, 5);
                        tmpCell.Text = tmpWorkFaceBoreInfo.BoreQJ.ToString();
                        tmpCell = tmpSheet.Cell(rowIdx, 6);
                        string tmpTime = tmpWorkFaceBoreInfo.BoreDate.Month.ToString() + "/" + tmpWorkFaceBoreInfo.BoreDate.Day.ToString();
                        tmpCell.Text = tmpTime;
                        tmpCell = tmpSheet.Cell(rowIdx, 7);
                        if (tmpWorkFaceBoreInfo.Class.Length < 2)
                            tmpCell.Text = tmpWorkFaceBoreInfo.Class;
                        else
                            tmpCell.Text = tmpWorkFaceBoreInfo.Class.Substring(0, 1);
                    }
                    tmpFinishedBoreCount += boreCount;
                }

                //2,在需要的表单上增加不可编辑的关键字段
                for (int i = 0; i < m_SheetInfoList.Count; i++)
                {
                    EnumOutburstSheetType sheetType = m_SheetInfoList[i].Key;
                    Grid tmpSheet = m_SheetBoreAllotList.Values[i].Value;
                    int boreCount = m_SheetBoreAllotList.Values[i].Key;
                    FlexCell.Range tmpNoInputRange = null;
                    if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                    {
                        
                        // A head sheet holding the full 13 bores has no unused rows to lock.
                        if (boreCount == CHeadMaxBoreCount)
                            tmpNoInputRange = null;
                        else
                        {
                            // Unused rows are locked from the first free bore row down to row 45,
                            // over columns 2 to the last column. For example, a head sheet with 10
                            // bores is locked from row 40 to row 45.
                            tmpNoInputRange = tmpSheet.Range(CHeadTopDepthValueRowIdx + 2 * boreCount, 2,
                                                                             45, tmpSheet.Cols - 1);
                            tmpNoInputRange.BackColor = CNoInputRangeColor;
                            tmpNoInputRange.Locked = true;
                        }
                    }
                    else
                    {
                        if (boreCount == CFootMaxBoreCount)
                            tmpNoInputRange = null;
                        else
                        {
                            // Foot sheets lock down to row 41, just above the critical-value area.
                            // For example, a foot sheet with 4 bores is locked from row 12 to row
                            // 41.
                            tmpNoInputRange = tmpSheet.Range(CFootTopDepthValueRowIdx + 2 * boreCount, 2,
                                                                             41, tmpSheet.Cols - 1);
                            tmpNoInputRange.BackColor = CNoInputRangeColor;
                            tmpNoInputRange.Locked = true;
                        }
                    }
                    if (tmpNoInputRange != null)
                    {
                        //如果确实存在这样的范围，则进行下面的处理
                        List<Range> tmpRangeList = new List<Range>();
                        tmpRangeList.Add(tmpNoInputRange);
                        //2.1 将tmpRange加入到不可输入的范围列表
                        m_SheetNoEditRangeList.Add(i, tmpRangeList);
                        //2.2将tmpRange范围中包含的单元格从输入单元格列表中清除
                        List<Cell> tmpCellList = m_SheetEditCellList[i];
                        foreach (Cell item in tmpCellList)
                        {

                            // Cells inside the locked range are marked with Tag "-1" so the second
                            // pass can drop them.
                            Cell tmpCell = item;
                            foreach (Range rangeItem in tmpRangeList)
                            {
                                Range tmpTestRange = rangeItem;
                                if (tmpCell.Row >= tmpTestRange.FirstRow && tmpCell.Row <= tmpTestRange.LastRow
                                    && tmpCell.Col >= tmpTestRange.FirstCol && tmpCell.Col <= tmpTestRange.LastCol)
                                    tmpCell.Tag = "-1";
                            }
                        }
                        List<Cell> tmpNewList = new List<Cell>();
                        foreach (Cell item in tmpCellList)
                        {
                            Cell tmpCell = item;
                            // Cells whose Tag is still empty stay editable, and the cells marked
                            // "-1" above drop out of the sheet's list.
                            if (string.IsNullOrEmpty(tmpCell.Tag.ToString()))
                                tmpNewList.Add(tmpCell);
                        }
                        m_SheetEditCellList[i] = tmpNewList;
                    }
                }
                return tmpBoreIDToSheetAllotList;
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载采煤工作面突出预测表单模板发生错误:\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return tmpBoreIDToSheetAllotList;
            }
        }

        /// <summary>
        /// 加载钻孔轨迹图到UI界面上
        /// </summary>
        private bool LoadBoreSketchMap()
        {
            // Renders the face's bore sketch to a file sized to cell (4, 3) of the first sheet,
            // then shows it in that cell on every head sheet under the key CBoreSketchKey. The
            // sketch control must already have been initialized with the face and the
            // design-tunnel layer.
            try
            {
                //1,获取显示平面图的单元格
                Grid headSheet = m_SheetBoreAllotList.Values[0].Value;
                // The cell's pixel bounds set the image size, so the picture fits the cell it is
                // shown in.
                Cell tmpCell = headSheet.Cell(4, 3);
                string tmpTempletPath = AppDomain.CurrentDomain.BaseDirectory + "Temp\\";
                string tmpFilePath = tmpTempletPath + m_CurWorkFaceInfo.WorkFaceName + "钻孔平面图";
                //2,将平面图保存为文件
                if (System.IO.File.Exists(tmpFilePath))
                    System.IO.File.Delete(tmpFilePath);
                CurBoreSketchCtrl.SaveCoalFaceMapToFile(m_CurWorkFaceInfo, tmpCell.Bounds.Width, tmpCell.Bounds.Height, tmpFilePath);
                //3,从文件中读取图片
                System.Drawing.Image tmpImage = null;
                if (System.IO.File.Exists(tmpFilePath))
                    tmpImage = System.Drawing.Image.FromFile(tmpFilePath);
                System.Drawing.Image OnLineImg = tmpImage;

                //4,将这个图片加载出来
                for (int i = 0; i < m_SheetInfoList.Count; i++)
                {
                    EnumOutburstSheetType sheetType = m_SheetInfoList[i].Key;
                    Grid tmpGrid = m_SheetBoreAllotList.Values[i].Value;
                    if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                    {
                        // An image is added only when the grid has none under the key yet; if one
                        // is already there, the grid keeps it and the new file is not added.
                        FlexCell.Image tmpTestImage = tmpGrid.Images.Item(CBoreSketchKey);
                        if (tmpTestImage == null)
                        {
                            tmpGrid.Images.Add(OnLineImg, CBoreSketchKey);
                        }
                        tmpCell = tmpGrid.Cell(4, 3);
                        tmpCell.Alignment = AlignmentEnum.CenterCenter;
                        tmpCell.SetImage(CBoreSketchKey);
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
        /// 将循环层面孔信息加载到对应的Grid上
        /// </summary>
        private bool LoadBoreInfoToLevelArea()
        {
            // Fills the support-list area of the head sheets in drilling order: rows 15-17, two
            // columns per bore, 27 bores per sheet. It then locks the unused columns of the last
            // page. With no ordered bores it locks the first head sheet's area and returns false.
            try
            {
                bool IsRingLayer = false;
                ArrayList tmpSortedList = WorkFaceBoreInfo.GetOrderBoreNumArray(m_BoreUseType,
                    m_LatestWorkLogID, m_CurWorkFaceInfo.WorkFaceCode, m_BoreGroupID, out IsRingLayer);
                Grid tmpListGrid = null;
                // With no ordered bores, the first head sheet's support area (rows 12-14, columns
                // 5-58) is grayed, locked and recorded, and the method returns at that sheet.
                if (tmpSortedList == null || tmpSortedList.Count == 0)
                {
                    for (int i = 0; i < m_SheetBoreAllotList.Count; i++)
                    {
                        EnumOutburstSheetType sheetType = m_SheetInfoList[i].Key;
                        tmpListGrid = m_SheetBoreAllotList.Values[i].Value;
                        if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                        {
                            FlexCell.Range tmpNoEditRange = tmpListGrid.Range(CTopSuttportRowIdx, 5,
                                                                                          14, 58);
                            tmpNoEditRange.BackColor = CNoInputRangeColor;
                            tmpNoEditRange.Locked = true;
                            if (!m_SheetNoEditRangeList.ContainsKey(i))
                            {
                                List<FlexCell.Range> tmpRangeList = new List<Range>();
                                tmpRangeList.Add(tmpNoEditRange);
                                m_SheetNoEditRangeList.Add(i, tmpRangeList);
                            }
                            else
                            {
                                m_SheetNoEditRangeList[i].Add(tmpNoEditRange);
                            }
                            return false;
                        }
                    }                    
                }
                int lastBoreNum = -1;
                // For ring layers the last bore is the first in the list, otherwise the last one.
                // That bore gets its BoreWZ4 value in the third row instead of BoreSpace.
                if (IsRingLayer)
                    lastBoreNum = (int)tmpSortedList[0];
                else
                    lastBoreNum = (int)tmpSortedList[tmpSortedList.Count - 1];
                SortedList<int, int> tmpAgainOrderBoreList = new SortedList<int, int>();
                ArrayList tmpNewList = new ArrayList();
                // Builds BoreNum-to-BoreID for the bores of this face that appear in the ordered
                // list; if two bores share a number, the one with the smaller BoreID is kept.
                foreach (WorkFaceBoreInfo tmpFaceInfo in m_AllBoreInfoList.Values)
                {
                    WorkFaceBoreInfo tmpBoreInfo = tmpFaceInfo;
                    int tmpIdx = tmpSortedList.IndexOf(tmpBoreInfo.BoreNum);
                    if (tmpIdx == -1) continue;
                    if(!tmpAgainOrderBoreList.ContainsKey(tmpBoreInfo.BoreNum))
                        tmpAgainOrderBoreList.Add(tmpBoreInfo.BoreNum, tmpBoreInfo.BoreID);
                }

                //从获取的已经开孔钻孔ID数组获取对应钻孔信息数组
                for (int i = 0; i < tmpSortedList.Count; i++)
                {
                    int tmpBoreNum = (int)tmpSortedList[i];
                    // An ordered bore number with no matching loaded bore throws, and the catch
                    // returns false.
                    int bID = tmpAgainOrderBoreList[tmpBoreNum];
                    WorkFaceBoreInfo tmpBoreInfo = m_AllBoreInfoList[bID];
                    tmpNewList.Add(tmpBoreInfo);
                }
                Cell tmpCell = null;
                for (int i = 0; i < tmpNewList.Count; i++)
                {
                    WorkFaceBoreInfo tmpBoreInfo = (WorkFaceBoreInfo)tmpNewList[i];
                    // Bore i goes to page i / 27 and column 5 + (i % 27) * 2. For example, i = 30
                    // gives sheet 1, column 11. Head sheets number ceil(bores / 27), so every page
                    // lands on a head sheet.
                    int sheetIdx = i / CSuttportCountPerSheet;
                    Grid tmpGrid = m_SheetBoreAllotList.Values[sheetIdx].Value;
                    int startRow = CBottomSupportRowIdx;
                    int usedColIdx = CStartSuppportColIdx + i % CSuttportCountPerSheet * 2;
                    tmpCell = tmpGrid.Cell(startRow, usedColIdx);
                    tmpCell.Text = tmpBoreInfo.BoreName;
                    startRow++;
                    tmpCell = tmpGrid.Cell(startRow, usedColIdx);
                    tmpCell.Text = tmpBoreInfo.BoreWZ3.ToString();
                    startRow++;
                    tmpCell = tmpGrid.Cell(startRow, usedColIdx);
                    // The third row holds spacing to the next bore, or BoreWZ4 for the last bore.
                    if (lastBoreNum == tmpBoreInfo.BoreNum)
                        tmpCell.Text = tmpBoreInfo.BoreWZ4.ToString();
                    else
                        tmpCell.Text = tmpBoreInfo.BoreSpace.ToString();
                }

                //设置这个表单中空的不可输入区域
                int tmpLastSheetIdx = tmpNewList.Count / CSuttportCountPerSheet;
                // With 30 ordered bores, the last page is sheet 1 with 3 bores used. Its columns
                // from 5 + 3 * 2 = 11 through 59 in rows 12-17 are locked. An exact multiple of 27
                // leaves nothing to lock.
                int tmpLastUsedBorCount = tmpNewList.Count % CSuttportCountPerSheet;
                tmpListGrid = m_SheetBoreAllotList.Values[tmpLastSheetIdx].Value;
                FlexCell.Range tmpRange = null;
                if (tmpLastUsedBorCount > 0)
                {
                    int tmpStartRow = CTopSuttportRowIdx;
                    int tmpEndRow = CBottomSupportRowIdx + 2;
                    int tmpStartCol = CStartSuppportColIdx + tmpLastUsedBorCount * 2;
                    int tmpEndCol = CEndSuttportColIdx;
                    tmpRange = tmpListGrid.Range(tmpStartRow, tmpStartCol, tmpEndRow, tmpEndCol);
                }
                if (tmpRange != null)
                {
                    tmpRange.BackColor = CNoInputRangeColor;
                    tmpRange.Locked = true;
                    // The range is added to the sheet's existing locked list, or starts a new one,
                    // so printing and draft saving see it.
                    if (!m_SheetNoEditRangeList.ContainsKey(tmpLastSheetIdx))
                    {
                        List<FlexCell.Range> tmpRangeList = new List<Range>();
                        tmpRangeList.Add(tmpRange);
                        m_SheetNoEditRangeList.Add(tmpLastSheetIdx, tmpRangeList);
                    }
                    else
                        m_SheetNoEditRangeList[tmpLastSheetIdx].Add(tmpRange);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 检查界面输入的钻孔值
        /// </summary>
        private bool ValidateUIData(bool ShowError)
        {
            // Checks the first sheet's date and footage cells, each head sheet's thickness rows,
            // every bore's indicator rows and the last sheet's critical-value cells. The first
            // offending cell gets focus and its tab is selected. With ShowError it shows the
            // message, or logs an unexpected error, and returns false.
            string tmpOutputErrorMsg = "";
            Cell tmpCell = null;
            try
            {
                Grid tmpGrid = m_SheetBoreAllotList.Values[0].Value;
                tmpCell = tmpGrid.Cell(2, 40);
                int tmpYear = tmpCell.IntegerValue;

                tmpCell = tmpGrid.Cell(2, 46);
                int tmpMonth = tmpCell.IntegerValue;

                tmpCell = tmpGrid.Cell(2, 50);
                int tmpDay = tmpCell.IntegerValue;
                DateTime tmpChkResult;
                // The date must parse and its year must be the current or the previous year;
                // otherwise focus goes to the year cell.
                if (!(DateTime.TryParse(tmpYear.ToString() + "-" + tmpMonth.ToString() + "-" + tmpDay.ToString(), out tmpChkResult)
                    && tmpYear <= DateTime.Now.Year && tmpYear >= (DateTime.Now.Year - 1)))
                {
                    tmpGrid.Cell(2, 40).SetFocus();

                    tmpOutputErrorMsg = "执行措施时间输入错误,请重新输入";

                    throw new Exception(tmpOutputErrorMsg);
                }

                //1,检查头表中的机头、机尾进尺等
                {
                    tmpCell = tmpGrid.Cell(2, 6);
                    // A cell counts as invalid when it has text but its numeric value is 0.
                    // Non-numeric text is rejected, and so is a typed zero, while an empty cell
                    // passes.
                    if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                    {
                        tmpCell.SetFocus();
                        tmpOutputErrorMsg = "输入的上循环机头进尺数字非法,请重新输入";

                        throw new Exception(tmpOutputErrorMsg);
                    }
                    tmpCell = tmpGrid.Cell(3, 6);
                    if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                    {
                        tmpCell.SetFocus();
                        tmpOutputErrorMsg = "输入的上循环机尾进尺数字非法,请重新输入";
                        throw new Exception(tmpOutputErrorMsg);
                    }
                    // Row 2 and 3 at column CBottomSupportRowIdx (15) hold the footage from the
                    // cycle mark to the machine head and tail. The row-2 cell is the one
                    // SaveForecastGeneralInfo stores as DistanceToRefPoint.
                    tmpCell = tmpGrid.Cell(2, CBottomSupportRowIdx);
                    if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                    {
                        tmpCell.SetFocus();
                        tmpOutputErrorMsg = "输入的本循环标记到机头进尺数字非法,请重新输入";
                        throw new Exception(tmpOutputErrorMsg);
                    }
                    tmpCell = tmpGrid.Cell(3, CBottomSupportRowIdx);
                    if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                    {
                        tmpCell.SetFocus();
                        tmpOutputErrorMsg = "输入的本循环标记到机尾进尺数字非法,请重新输入";
                        throw new Exception(tmpOutputErrorMsg);
                    }
                }
                //2,逐个检查每个钻孔的软分层厚度和煤层厚度指标
                for (int i = 0; i < m_SheetBoreAllotList.Count; i++)
                {
                    EnumOutburstSheetType sheetType = m_SheetInfoList[i].Key;
                    Grid tmpSheet = m_SheetBoreAllotList.Values[i].Value;
                    if (sheetType != EnumOutburstSheetType.CoalFaceHeadSheet)
                        continue;
                    int bIdx = 0;
                    // Rows 13 and 14 (the value of CHeadMaxBoreCount and the next row) hold
                    // loose-layer and coal-seam thickness, one column per bore from column 5 in
                    // steps of 2. The count restarts on each head sheet and stops at the face's
                    // bore count.
                    int bRow = CHeadMaxBoreCount;
                    for (int bCol = 5; bCol < CEndSuttportColIdx && bIdx < m_AllBoreInfoList.Count; bCol += 2)
                    {
                        bIdx++;
                        tmpCell = tmpSheet.Cell(bRow, bCol);
                        if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                        {
                            tmpOutputErrorMsg = "输入的软分层厚度数字非法,请重新输入";
                            tabCtrlMain.SelectedIndex = i;
                            tmpCell.SetFocus();
                            throw new Exception(tmpOutputErrorMsg);
                        }
                        tmpCell = tmpSheet.Cell(bRow + 1, bCol);
                        if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                        {
                            tmpOutputErrorMsg = "输入的煤层厚度数字非法,请重新输入";
                            tabCtrlMain.SelectedIndex = i;
                            tmpCell.SetFocus();
                            throw new Exception(tmpOutputErrorMsg);
                        }
                    }
                }
                //3,逐个检查每个钻孔的预测指标
                for (int i = 0; i < m_SheetBoreAllotList.Count; i++)
                {
                    EnumOutburstSheetType sheetType = m_SheetInfoList[i].Key;
                    tmpGrid = m_SheetBoreAllotList.Values[i].Value;
                    int boreCount = m_SheetBoreAllotList[i].Key;
                    int stepTmp = 2;
                    int stepTmp2 = 2;
                    // With 2 m values the cells are merged in blocks of four, so only every fourth
                    // column is read; otherwise every second column is.
                    if (m_CurInputValue.FirstIs2MeterValue) stepTmp = 4;
                    if (m_CurInputValue.SecondIs2MeterValue) stepTmp2 = 4;
                    for (int j = 0; j < boreCount; j++)
                    {
                        int rowIdx = 0;
                        if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                            rowIdx = CHeadTopDepthValueRowIdx + j * 2;
                        else
                            rowIdx = CFootTopDepthValueRowIdx + j * 2;

                        // For example, at step 2 the columns checked are 8, 10 and so on to 34; at
                        // step 4 they are 8, 12 and so on to 32.
                        for (int testIndex = CStartDepthColIdx; testIndex < CEndDepthColIdx; testIndex += stepTmp)
                        {
                            tmpCell = tmpGrid.Cell(rowIdx, testIndex);
                            if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                            {
                                tmpOutputErrorMsg = "输入的" + m_CurInputValue.FirstGuiEnName + "指标值数字非法,请重新输入";
                                tmpCell.SetFocus();
                                tabCtrlMain.SelectedIndex = i;
                                throw new Exception(tmpOutputErrorMsg);
                            }
                        }
                        for (int testIndex = CStartDepthColIdx; testIndex < CEndDepthColIdx; testIndex += stepTmp2)
                        {
                            tmpCell = tmpGrid.Cell(rowIdx + 1, testIndex);
                            if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                            {
                                tmpOutputErrorMsg = "输入的" + m_CurInputValue.SecondGuiEnName + "指标值数字非法,请重新输入";
                                tmpCell.SetFocus();
                                tabCtrlMain.SelectedIndex = i;
                                throw new Exception(tmpOutputErrorMsg);
                            }
                        }
                    }
                }
                //4,逐个检查尾表中的所有临界值
                int tmpTailSheetIdx = m_SheetBoreAllotList.Count - 1;
                // The last sheet is read for the critical values because AllotBoreAndCreateGrid
                // always ends with a foot sheet.
                Grid tmpTailGrid = m_SheetBoreAllotList.Values[tmpTailSheetIdx].Value;
                // Row 42, columns 45, 48 and 54: the two critical values and the gas-peak value
                // named in the messages. Rows 44 and 46 below hold the two maxima and the two peak
                // ratios.
                tmpCell = tmpTailGrid.Cell(CFootBottomDepthValueRowIdx, 45);
                if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                {
                    tmpCell.SetFocus();
                    tmpOutputErrorMsg = "输入的" + m_CurInputValue.FirstGuiEnName + "临界值数字非法,请重新输入";
                    tabCtrlMain.SelectedIndex = tmpTailSheetIdx;
                    throw new Exception(tmpOutputErrorMsg);
                }
                tmpCell = tmpTailGrid.Cell(CFootBottomDepthValueRowIdx, 48);
                if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                {
                    tmpCell.SetFocus();
                    tmpOutputErrorMsg = "输入的" + m_CurInputValue.SecondGuiEnName + "临界值数字非法,请重新输入";
                    tabCtrlMain.SelectedIndex = tmpTailSheetIdx;
                    throw new Exception(tmpOutputErrorMsg);
                }
                tmpCell = tmpTailGrid.Cell(CFootBottomDepthValueRowIdx, 54);
                if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                {
                    tmpCell.SetFocus();
                    tmpOutputErrorMsg = "输入的瓦斯波峰H数字非法,请重新输入";
                    tabCtrlMain.SelectedIndex = tmpTailSheetIdx;
                    throw new Exception(tmpOutputErrorMsg);
                }
                tmpCell = tmpTailGrid.Cell(44, 44);
                if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                {
                    tmpCell.SetFocus();
                    tmpOutputErrorMsg = "输入的最大" + m_CurInputValue.FirstGuiEnName + "数字非法,请重新输入";
                    tabCtrlMain.SelectedIndex = tmpTailSheetIdx;
                    throw new Exception(tmpOutputErrorMsg);
                }
                tmpCell = tmpTailGrid.Cell(44, 54);
                if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                {
                    tmpCell.SetFocus();
                    tmpOutputErrorMsg = "输入的最大 " + m_CurInputValue.SecondGuiEnName + "数字非法,请重新输入";
                    tabCtrlMain.SelectedIndex = tmpTailSheetIdx;
                    throw new Exception(tmpOutputErrorMsg);
                }
                tmpCell = tmpTailGrid.Cell(46, 44);
                if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                {
                    tmpCell.SetFocus();
                    tmpOutputErrorMsg = "输入的波峰比H数字非法,请重新输入";
                    tabCtrlMain.SelectedIndex = tmpTailSheetIdx;
                    throw new Exception(tmpOutputErrorMsg);
                }
                tmpCell = tmpTailGrid.Cell(46, 51);
                if (tmpCell.DoubleValue == 0 && !string.IsNullOrEmpty(tmpCell.Text))
                {
                    tmpCell.SetFocus();
                    tmpOutputErrorMsg = "输入的波峰比B数字非法,请重新输入";
                    tabCtrlMain.SelectedIndex = tmpTailSheetIdx;
                    throw new Exception(tmpOutputErrorMsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Known input errors are shown to the user; anything else, such as a missing
                // sheet, is only logged. With ShowError false nothing is reported.
                if (ShowError)
                {
                    if (string.IsNullOrEmpty(tmpOutputErrorMsg))
                    {
                        EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
                    }
                    else
                    {
                        MessageBox.Show(tmpOutputErrorMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 根据用户界面上既定的两种指标之和的Gui的定织类别进行计算，此值作为钻孔口描述时使用的最大值
        /// 当在选取钻孔描述项时，这个值作为参数传到描述项获取逻辑中
        /// </summary>
        /// <param name="MaxK1">指标第一项最大值</param>
        /// <param name="MaxS">指标第二项最大值</param>
        /// <returns></returns>
        private bool CalcMaxK1AndS(out double MaxK1, out double MaxS)
        {
            // Scans the indicator rows of every sheet and keeps the largest value that parses as a
            // number for each indicator. Since both start at 0, negative or blank cells leave the
            // maximum at 0. For foot sheets the scan starts at CFootBottomDepthValueRowIdx.
            MaxK1 = 0;
            MaxS = 0;
            try
            {
                double tmpBoreValue;
                for (int tSheetIdx = 0; tSheetIdx < m_SheetBoreAllotList.Count; tSheetIdx++)
                {
                    EnumOutburstSheetType sheetType = m_SheetInfoList[tSheetIdx].Key;
                    Grid tmpSheet = m_SheetBoreAllotList.Values[tSheetIdx].Value;
                    int boreCount = m_SheetBoreAllotList[tSheetIdx].Key;
                    int rowStart = 0;
                    if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                        rowStart = CHeadTopDepthValueRowIdx;
                    else
                        rowStart = CFootBottomDepthValueRowIdx;
                    int stepTmp = 2;
                    int stepTmp2 = 2;
                    if (m_CurInputValue.FirstIs2MeterValue) stepTmp = 4;
                    if (m_CurInputValue.SecondIs2MeterValue) stepTmp2 = 4;
                    for (int i = 0; i < boreCount; i++)
                    {
                        int rowIdx = rowStart + i * 2;
                        for (int testIndex = CStartDepthColIdx; testIndex < CEndDepthColIdx; testIndex += stepTmp)
                        {
                            tmpBoreValue = 0;
                            Cell tmpCell = tmpSheet.Cell(rowIdx, testIndex);
                            if (double.TryParse(tmpCell.Text, out tmpBoreValue))
                                if (tmpBoreValue > MaxK1)
                                    MaxK1 = tmpBoreValue;
                        }
                        for (int testIndex = CStartDepthColIdx; testIndex < CEndDepthColIdx; testIndex += stepTmp2)
                        {
                            tmpBoreValue = 0;
                            Cell tmpCell = tmpSheet.Cell(rowIdx + 1, testIndex);
                            if (double.TryParse(tmpCell.Text, out tmpBoreValue))
                                if (tmpBoreValue > MaxS)
                                    MaxS = tmpBoreValue;
                        }
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 根据用户界面上既定的两种指标之和的Gui的定织类别进行计算，此值作为钻孔口描述时使用的最大值
        /// 当在选取钻孔描述项时，这个值作为参数传到描述项获取逻辑中
        /// </summary>
        /// <param name="CurBoreIdx">当前钻孔预备描述项在表表中的索引(1-n)</param>
        /// <param name="MaxK1">指标第一项最大值</param>
        /// <param name="MaxS">指标第二项最大值</param>
        /// <returns></returns>
        private bool CalcMaxK1AndS(int CurBoreIdx,out double MaxK1, out double MaxS)
        {
            // CurBoreIdx is the 0-based position of a bore in BoreID order, as
            // ActiveSheetGrid_Click passes it. The method finds that bore's sheet and rows and
            // returns the largest cell value of each indicator row; an index out of range gives
            // false.
            MaxK1 = 0;
            MaxS = 0;
            try
            {
                if (CurBoreIdx > m_AllBoreInfoList.Count)
                    return false;
                if (CurBoreIdx > m_BoreSheetAllotList.Count)
                    return false;
                // The sheet of the bore at that position is read from m_BoreSheetAllotList, whose
                // keys are sorted by BoreID.
                int tmpID = m_BoreSheetAllotList.Keys[CurBoreIdx];
                int tSheetIdx = m_BoreSheetAllotList[tmpID];
                // The index becomes 1-based and then local to the sheet. For example, CurBoreIdx
                // 15 with 13 bores on sheet 0 gives 16 - 13 = 3, so on a foot sheet the row is 4 +
                // 2 * 2 = 8.
                int boreIdx = CurBoreIdx + 1;
                for (int k = 0; k < tSheetIdx; k++)
                    boreIdx -= m_SheetBoreAllotList.Values[k].Key;
                EnumOutburstSheetType sheetType = m_SheetInfoList[tSheetIdx].Key;
                Grid tmpSheet = m_SheetBoreAllotList.Values[tSheetIdx].Value;
                int rowIdx = 0;
                if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                    rowIdx = CHeadTopDepthValueRowIdx + 2 * (boreIdx - 1);
                else
                    rowIdx = CFootTopDepthValueRowIdx + 2 * (boreIdx - 1);
                int stepTmp = 2;
                int stepTmp2 = 2;
                if (m_CurInputValue.FirstIs2MeterValue) stepTmp = 4;
                if (m_CurInputValue.SecondIs2MeterValue) stepTmp2 = 4;
                for (int testIndex = CStartDepthColIdx; testIndex < CEndDepthColIdx; testIndex += stepTmp)
                {
                    double tmpBoreValue = 0;
                    Cell tmpCell = tmpSheet.Cell(rowIdx, testIndex);
                    // DoubleValue is used here, so a blank or non-numeric cell simply counts as 0.
                    tmpBoreValue = tmpCell.DoubleValue;
                    if (tmpBoreValue > MaxK1)
                        MaxK1 = tmpBoreValue;
                }
                for (int testIndex = CStartDepthColIdx; testIndex < CEndDepthColIdx; testIndex += stepTmp2)
                {
                    double tmpBoreValue = 0;
                    Cell tmpCell = tmpSheet.Cell(rowIdx + 1, testIndex);
                    tmpBoreValue = tmpCell.DoubleValue;
                    if (tmpBoreValue > MaxS)
                        MaxS = tmpBoreValue;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 收集平均松软厚度和平均煤厚度
        /// </summary>
        /// <param name="AvgLooseThick">平均松软厚度</param>
        /// <param name="AvgCoalThick">平均煤厚度</param>
        /// <returns></returns>
        private bool GatherAvgLooseAndCoalThickFromUI(out double AvgLooseThick, out double AvgCoalThick)
        {
            // Averages the thickness rows 13 and 14 over the values above 1e-5. For example, loose
            // values 0.3, blank and 0.5 give (0.3 + 0.5) / 2 = 0.4. With no valid value the
            // average stays 0.
            AvgLooseThick = 0;
            AvgCoalThick = 0;
            try
            {
                int cntValidLooseThick = 0;
                int cntValidCoalThick = 0;
                int tmpTotalBoreCount = 0;
                int rowIdx = CHeadMaxBoreCount;
                for (int sheetIdx = 0; sheetIdx < m_SheetBoreAllotList.Count; sheetIdx++)
                {
                    EnumOutburstSheetType sheetType = m_SheetInfoList[sheetIdx].Key;
                    Grid tmpGrid = m_SheetBoreAllotList.Values[sheetIdx].Value;
                    // The bore counter runs across sheets: the first sheet reads up to 27 columns
                    // (5 to 57), and the next sheet continues from the 28th bore until the face's
                    // bore count is reached.
                    for (int colIdx = 5; colIdx < CEndSuttportColIdx && tmpTotalBoreCount < m_AllBoreInfoList.Count; colIdx += 2)
                    {
                        tmpTotalBoreCount++;
                        double tmpGetDoubleValue = 0;
                        Cell tmpCell = tmpGrid.Cell(rowIdx, colIdx);
                        tmpGetDoubleValue = tmpCell.DoubleValue;
                        // Blank, zero and negative cells are left out of both the sum and the
                        // count, so they do not pull the average down.
                        if (tmpGetDoubleValue > CMinEffectiveValue)
                        {
                            cntValidLooseThick++;
                            AvgLooseThick += tmpGetDoubleValue;
                        }
                        tmpCell = tmpGrid.Cell(rowIdx + 1, colIdx);
                        tmpGetDoubleValue = tmpCell.DoubleValue;
                        if (tmpGetDoubleValue > CMinEffectiveValue)
                        {
                            cntValidCoalThick++;
                            AvgCoalThick += tmpGetDoubleValue;
                        }
                    }
                }
                if (cntValidLooseThick > 0)
                    AvgLooseThick = AvgLooseThick / cntValidLooseThick;
                if (cntValidCoalThick > 0)
                    AvgCoalThick = AvgCoalThick / cntValidCoalThick;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 收集每个钻孔测量深度及测量预测值和测量深度值
        /// </summary>
        /// <param name="SDepthValueList">第二项指标的深度值列表</param>
        /// <param name="K1DepthValueList">第一项指标的深度值列表</param>
        /// <returns></returns>
        private bool GatherBoreK1AndSFromUI(out SortedList<int, SortedList<int, double>> SDepthValueList,
                                            out SortedList<int, SortedList<int, double>> K1DepthValueList)
        {
            // Reads each bore's two indicator rows into depth-to-value lists keyed by BoreID, in
            // the form SaveForecastGuiValues stores them. Depths are whole metres derived from the
            // column. Values whose absolute size is not above 1e-5 are skipped.
            K1DepthValueList = new SortedList<int, SortedList<int, double>>();
            SDepthValueList = new SortedList<int, SortedList<int, double>>();
            try
            {
                for (int sheetIdx = 0; sheetIdx < m_SheetBoreAllotList.Count; sheetIdx++)
                {
                    EnumOutburstSheetType sheetType = m_SheetInfoList[sheetIdx].Key;
                    Grid tmpGrid = m_SheetBoreAllotList.Values[sheetIdx].Value;
                    int boreCount = m_SheetBoreAllotList.Values[sheetIdx].Key;
                    int rowStart = 0;
                    if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                        rowStart = CHeadTopDepthValueRowIdx;
                    else
                        rowStart = CFootTopDepthValueRowIdx;
                    int stepTmp = 2;
                    int stepTmp2 = 2;
                    if (m_CurInputValue.FirstIs2MeterValue) stepTmp = 4;
                    if (m_CurInputValue.SecondIs2MeterValue) stepTmp2 = 4;
                    for (int i = 0; i < boreCount; i++)
                    {
                        int rowIdx = rowStart + i * 2;
                        // The BoreID comes from the row through GetBoreIDFromUIGrid. A row that
                        // maps to -1 makes the lookup below throw, and the method returns false.
                        int boreID = GetBoreIDFromUIGrid(sheetIdx, rowIdx);
                        WorkFaceBoreInfo tmpBoreInfo = m_AllBoreInfoList[boreID];
                        SortedList<int, double> tmpDepthValueList = new SortedList<int, double>();
                        for (int testIndex = CStartDepthColIdx; testIndex < CEndDepthColIdx; testIndex += stepTmp)
                        {
                            Cell tmpCell = tmpGrid.Cell(rowIdx, testIndex);
                            // The depth is ((column - 8) / step + 1) * (step / 2). At step 2,
                            // column 8 gives 1 m and column 10 gives 2 m; at step 4, column 8
                            // gives 2 m and column 12 gives 4 m; either way the last column read
                            // gives 14 m.
                            int val = ((testIndex - CStartDepthColIdx) / stepTmp + 1) * (stepTmp / 2);

                            //加入下面方法匹配正向钻孔及逆向钻孔的深度
                            if (m_CurInputValue.FirstIs2MeterValue)
                            {
                                // 2 m values are stored for every column with a value, without
                                // comparing the depth with the bore's depth.
                                double tmpDoubleValue = tmpCell.DoubleValue;
                                if (Math.Abs(tmpDoubleValue) > CMinEffectiveValue)
                                    tmpDepthValueList.Add(val, tmpDoubleValue);
                            }
                            else
                            {
                                // 1 m values below the bore depth are stored at their column
                                // depth.
                                if (val < tmpBoreInfo.BoreDepth)
                                {
                                    double tmpDoubleValue = tmpCell.DoubleValue;
                                    if (Math.Abs(tmpDoubleValue) > CMinEffectiveValue)
                                        tmpDepthValueList.Add(val, tmpDoubleValue);
                                }
                                else if (val >= tmpBoreInfo.BoreDepth && val <= tmpBoreInfo.BoreDepth + 1)
                                {
                                    // A value in the first column at or just past the bore depth
                                    // is stored at the rounded bore depth unless that depth is
                                    // already filled. For example, depth 8.6 stores column depth 9
                                    // at 9, while depth 8.4 maps column depth 9 to 8, which is
                                    // already taken if the 8 m cell held a value.
                                    val = (int)Math.Truncate(tmpBoreInfo.BoreDepth + 0.5);
                                    double tmpDoubleValue = tmpCell.DoubleValue;
                                    if (Math.Abs(tmpDoubleValue) > CMinEffectiveValue)
                                    {
                                        if (!(tmpDepthValueList.ContainsKey(val)))
                                            tmpDepthValueList.Add(val, tmpDoubleValue);
                                    }
                                }
                            }
                        }
                        // A BoreID that appears twice across sheets would make Add throw and the
                        // whole gather return false.
                        K1DepthValueList.Add(tmpBoreInfo.BoreID, tmpDepthValueList);

                        // The next row of the same bore holds the second indicator, which is
                        // walked with its own step.
                        rowIdx++;
                        tmpDepthValueList = new SortedList<int, double>();
                        for (int testIndex = CStartDepthColIdx; testIndex < CEndDepthColIdx; testIndex += stepTmp2)
                        {
                            Cell tmpCell = tmpGrid.Cell(rowIdx, testIndex);
                            int val = ((testIndex - CStartDepthColIdx) / stepTmp2 + 1) * (stepTmp2 / 2);

                            //加入下面方法匹配正向钻孔及逆向钻孔的深度
                            if (m_CurInputValue.SecondIs2MeterValue)
                            {
                                double tmpDoubleValue = tmpCell.DoubleValue;
                                if (Math.Abs(tmpDoubleValue) > CMinEffectiveValue)
                                    tmpDepthValueList.Add(val, tmpDoubleValue);
                            }
                            else
                            {
                                if (val < tmpBoreInfo.BoreDepth)
                                {
                                    double tmpDoubleValue = tmpCell.DoubleValue;
                                    if (Math.Abs(tmpDoubleValue) > CMinEffectiveValue)
                                        tmpDepthValueList.Add(val, tmpDoubleValue);
                                }
                                else if (val >= tmpBoreInfo.BoreDepth && val <= tmpBoreInfo.BoreDepth + 1)
                                {
                                    val = (int)Math.Truncate(tmpBoreInfo.BoreDepth + 0.5);
                                    double tmpDoubleValue = tmpCell.DoubleValue;
                                    if (Math.Abs(tmpDoubleValue) > CMinEffectiveValue)
                                    {
                                        if (!(tmpDepthValueList.ContainsKey(val)))
                                            tmpDepthValueList.Add(val, tmpDoubleValue);
                                    }
                                }
                            }
                        }
                        SDepthValueList.Add(tmpBoreInfo.BoreID, tmpDepthValueList);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region UI事件

        /// <summary>
        /// 将旧表的数据导入到新表
        /// </summary>
        private void Background_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+9 on the tab control, after a Yes confirmation, starts
            // OutburstSheetUtil.MoveOldSheetToNewTable. No other key does anything here.
            if (e.Control && e.KeyCode == Keys.D9)
            {
                DialogResult testResult = MessageBox.Show("开始将旧表的数据导入到新表?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (testResult != DialogResult.Yes) return;
                OutburstSheetUtil.MoveOldSheetToNewTable();
            }
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void frmCoalFaceForecastSheet_Load(object sender, EventArgs e)
        {
            // The sketch control is created hidden; it is used only to render the face map into
            // the image file that LoadBoreSketchMap places in the sheets.
            CurBoreSketchCtrl = new BoreSketchUIControl();
            CurBoreSketchCtrl.Location = new System.Drawing.Point(43, 64);
            CurBoreSketchCtrl.Name = "CurBoreSketchCtrl";
            CurBoreSketchCtrl.Size = new System.Drawing.Size(655, 192);
            CurBoreSketchCtrl.TabIndex = 1;
            CurBoreSketchCtrl.Visible = false;
            this.Controls.Add(CurBoreSketchCtrl);
            this.tabCtrlMain.KeyUp += new KeyEventHandler(Background_KeyUp);
            try
            {
                // Only the overloads that pass a work face start editing here. Without a face, the
                // form waits in the non-editing state for the New button.
                if (m_CurWorkFaceInfo != null)
                {
                    //1.获取当前工作面的输入控制信息
                    WFPWorkFaceBaseInfo tmpWorkFaceBaseInfo = new WFPWorkFaceBaseInfo(m_CurWorkFaceInfo.WorkFaceCode);
                    int outval = tmpWorkFaceBaseInfo.Get2DefaultValueSetting();

                    // Only the three known indicator pairs are accepted. Any other setting shows a
                    // warning and leaves the form without sheets, with the toolbar still in its
                    // designer state.
                    if (outval != (int)EnumWF2DefautValue.KminUsc
                        && outval != (int)EnumWF2DefautValue.K1Andh2
                        && outval != (int)EnumWF2DefautValue.HUscmax)
                    {
                        MessageBox.Show("为该工作面选取的两个由表单输入的默认指标有误!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    m_Cur2DefaultValue = (EnumWF2DefautValue)outval;
                    // The input-value object supplies the two indicator names and whether each is
                    // measured every 2 m; the template and gathering steps need it, so it must be
                    // set before them.
                    m_CurInputValue = new WFPSheetInputValue(m_Cur2DefaultValue);

                    // Called here for what it loads into the fields; whether a sheet already
                    // exists is not asked about on this path. A face without a work log or bores
                    // throws, and the catch below leaves the form idle.
                    LoadCheckExitsSheet();
                    // The steps must run in this order: the grids are created, the template fills
                    // them and the edit cells, bore placement trims the edit cells and resets the
                    // locked ranges, and the support-row step then adds to those ranges.
                    m_SheetInfoList = AllotBoreAndCreateGrid(m_AllBoreInfoList.Count);
                    LoadInputSheetTemplet();

                    //2.将钻孔及开孔信息加载到Grid表单中
                    m_BoreSheetAllotList = LoadWorkFaceInfoToSheet(m_CurWorkFaceInfo);
                    // An empty map means bore placement failed and its message was already shown,
                    // so the session does not start.
                    if (m_BoreSheetAllotList.Count == 0)
                        return;

                    //3.准备本工作面的平面图
                    string tmpDesignTunnLayerName = ZipClassName.GetLayerFullName(EnumLayerName.DesignTunnel, EnumGeometryType.Line);
                    IFeatureLayer tmpDesignTunnLayer = m_pMainMap != null ? MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_pMainMap, tmpDesignTunnLayerName) : m_DesignTunnLayer;
                    CurBoreSketchCtrl.InitBoreSketchUIControl(m_CurWorkFaceInfo, tmpDesignTunnLayer);
                    LoadBoreSketchMap();

                    //4.将钻孔区域显示在表尾的第一个表单上
                    LoadBoreInfoToLevelArea();
                    // m_IsUpdated becomes true as soon as a session starts. Exit therefore asks to
                    // save, and New is blocked, until a save or cancel clears it.
                    m_IsEditing = true;
                    m_IsUpdated = true;
                    InitUIControl(m_IsEditing, true);

                    //5.如果允许备份草稿则启动计时器
                    if (OutburstSheetUtil.IsAutoSaveDraft)
                    {
                        // The interval and on/off state come from the shared draft settings, which
                        // the save-settings dialog can change during a session.
                        tmrAutoSave.Interval = OutburstSheetUtil.AutoSaveDraftInternal;
                        tmrAutoSave.Enabled = true;                       
                        stlblAutoSaveMode.Text = "自动保存草稿:开";
                        stlblAutoSaveNotify.Text = "";
                    }
                    else
                    {
                        stlblAutoSaveMode.Text = "自动保存草稿:关";
                        stlblAutoSaveNotify.Text = "";
                    }
                }
                else
                {
                    InitUIControl(m_IsEditing, false);
                }
            }
            catch (Exception )
            {
                // Any error while starting leaves the form idle with sheets hidden from printing.
                m_IsEditing = false;
                InitUIControl(m_IsEditing, false);
            }
        }

        /// <summary>
        /// 新建采煤工作面预测表单
        /// </summary>
        private void tsbNew_Click(object sender, EventArgs e)
        {
            // Starts a new forecast for a face the user picks. If a forecast for the current work
            // cycle already exists, it asks before going on, since saving will overwrite it. The
            // same build order as the Load handler follows.
            try
            {
                // New is ignored while an edited sheet is open; the user must save or cancel
                // first.
                if (m_IsEditing && m_IsUpdated) return;
                WorkFaceBaseInfo tmpWorkFaceInfo = frmWorkFaceSelector.SelectWorkFace(ZipClassName.MineCode, false, EnumWorkFaceType.CoalFaceType);
                if (tmpWorkFaceInfo == null) return;
                m_CurWorkFaceInfo = tmpWorkFaceInfo;
                // The face's bores and keys are loaded first. A true result means a general record
                // exists for this cycle, which a later save will overwrite.
                if (LoadCheckExitsSheet())
                {
                    string testMsg = "系统检查到\"" + m_CurWorkFaceInfo.WorkFaceName + "\"在本循环已经录入了突出预测表单,\n"
                                   + "如果继续录入并保存,系统将会覆盖原来录入的突出预测表单.\n是否继续录入预测表单?";
                    if (MessageBox.Show(testMsg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                //在这里动态为表单生成载体
                m_SheetInfoList = AllotBoreAndCreateGrid(m_AllBoreInfoList.Count);

                //在服务器端获取INPUT_DATA的值
                WFPWorkFaceBaseInfo tmpWorkFaceBaseInfo = new WFPWorkFaceBaseInfo(m_CurWorkFaceInfo.WorkFaceCode);
                int outval = tmpWorkFaceBaseInfo.Get2DefaultValueSetting();
                if (outval != (int)EnumWF2DefautValue.KminUsc
                    && outval != (int)EnumWF2DefautValue.K1Andh2
                    && outval != (int)EnumWF2DefautValue.HUscmax)
                {
                    MessageBox.Show("为该工作面选取的两个由表单输入的默认指标有误!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                m_Cur2DefaultValue = (EnumWF2DefautValue)outval;
                m_CurInputValue = new WFPSheetInputValue(m_Cur2DefaultValue);

                // A false result was already logged by the template loader, so this returns
                // without a message.
                if (!LoadInputSheetTemplet())
                {
                    return;
                }
                m_BoreSheetAllotList = LoadWorkFaceInfoToSheet(m_CurWorkFaceInfo);
                if (m_BoreSheetAllotList.Count == 0)
                    return;

                //2.准备本工作面的平面图
                string tmpDesignTunnLayerName = ZipClassName.GetLayerFullName(EnumLayerName.DesignTunnel, EnumGeometryType.Line);
                IFeatureLayer tmpDesignTunnLayer = m_pMainMap != null ? MapLayerAOUtil.FindFeatureLayerByNameFromMap(m_pMainMap, tmpDesignTunnLayerName) : m_DesignTunnLayer;
                CurBoreSketchCtrl.InitBoreSketchUIControl(m_CurWorkFaceInfo, tmpDesignTunnLayer);
                LoadBoreSketchMap();

                //3.将钻孔区域显示在表尾的第一个表单上
                LoadBoreInfoToLevelArea();
                m_IsEditing = true;
                m_IsUpdated = true;
                InitUIControl(m_IsEditing, true);

                //4.如果允许备份草稿则启动计时器
                if (OutburstSheetUtil.IsAutoSaveDraft)
                {
                    tmrAutoSave.Interval = OutburstSheetUtil.AutoSaveDraftInternal;
                    tmrAutoSave.Enabled = true;                                      
                    stlblAutoSaveMode.Text = "自动保存草稿:开";
                    stlblAutoSaveNotify.Text = "";
                }
                else
                {
                    stlblAutoSaveMode.Text = "自动保存草稿:关";
                    stlblAutoSaveNotify.Text = "";
                }
            }
            catch (Exception ex)
            {
                m_IsEditing = false;
                InitUIControl(m_IsEditing, false);
                // Errors from face loading, such as a face with no work log or no bores, reach the
                // user here with their explanatory text.
                MessageBox.Show("在新建突出预测表单过程中发生错误:\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 打开采煤工作面预测表单草稿
        /// </summary>
        private void tsbOpenFromDraft_Click(object sender, EventArgs e)
        {
            // Loads a stored draft chosen in a dialog. The dialog supplies the face, the forecast
            // key and the bore IDs, and the draft's grids replace all current sheet state.
            try
            {
                List<EnumWorkFaceType> tmpFaceTypeList = new List<EnumWorkFaceType>();
                tmpFaceTypeList.Add(IXVOTEC.MSRP.MetadataLib.EnumWorkFaceType.CoalFaceType);
                frmOpenDraftSheet tmpDialogForm = new frmOpenDraftSheet(tmpFaceTypeList);
                if (tmpDialogForm.ShowDialog() == DialogResult.Cancel) return;
                int selectedDraftID = tmpDialogForm.SelectDraftID;
                m_CurWorkFaceInfo = tmpDialogForm.SelectWorkFaceInfo;
                // The work log, use type and group come from the dialog rather than
                // LoadCheckExitsSheet, so the draft reopens under the key it was saved with.
                m_LatestWorkLogID = tmpDialogForm.LatestWorkLogID;
                m_BoreUseType = tmpDialogForm.BoreUseType;
                m_BoreGroupID = tmpDialogForm.BoreGroupID;

                //2.在服务器端获取INPUT_DATA的值
                WFPWorkFaceBaseInfo tmpWorkFaceBaseInfo = new WFPWorkFaceBaseInfo(m_CurWorkFaceInfo.WorkFaceCode);
                int outval = tmpWorkFaceBaseInfo.Get2DefaultValueSetting();
                if (outval != (int)EnumWF2DefautValue.KminUsc
                    && outval != (int)EnumWF2DefautValue.K1Andh2
                    && outval != (int)EnumWF2DefautValue.HUscmax)
                {
                    MessageBox.Show("为该工作面选取的两个由表单输入的默认指标有误!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                m_Cur2DefaultValue = (EnumWF2DefautValue)outval;
                m_CurInputValue = new WFPSheetInputValue(m_Cur2DefaultValue);

                //2.根据工作面获取当前界面上收集的钻孔描述项
                m_BoreDescriptList.Clear();
                m_AllBoreInfoList.Clear();
                this.tabCtrlMain.TabPages.Clear();
                m_BoreSheetAllotList.Clear();
                m_SheetBoreAllotList.Clear();
                m_SheetInfoList.Clear();
                m_SheetEditCellList.Clear();
                m_SheetNoEditRangeList.Clear();

                // Bores are rebuilt from the dialog's ID list; IDs that no longer load (BoreID -1)
                // are skipped.
                foreach (int boreID in tmpDialogForm.AllValidBoreIDList)
                {
                    WorkFaceBoreInfo tmpBoreInfo = new WorkFaceBoreInfo(boreID);
                    if (tmpBoreInfo.BoreID == -1) continue;
                    m_AllBoreInfoList.Add(tmpBoreInfo.BoreID, tmpBoreInfo);
                }
                if (!LoadDraftSheetFromDB(selectedDraftID)) throw new Exception("从服务器上加载突出预测表单草稿失败");

                m_IsEditing = true;
                m_IsUpdated = true;
                InitUIControl(m_IsEditing, true);
                for (int i = 0; i < m_SheetBoreAllotList.Count; i++)
                    this.ProcessGridPrintCtrl(i, false);
                // Refreshes bore columns and the sketch from current data; its result is not
                // checked, so a failed refresh still leaves the draft open.
                CheckAndUpdateBoreInfo();

                //4.如果允许备份草稿则启动计时器
                if (OutburstSheetUtil.IsAutoSaveDraft)
                {
                    tmrAutoSave.Interval = OutburstSheetUtil.AutoSaveDraftInternal;
                    tmrAutoSave.Enabled = true;                     
                    stlblAutoSaveMode.Text = "自动保存草稿:开";
                    stlblAutoSaveNotify.Text = "";
                }
                else
                {
                    stlblAutoSaveMode.Text = "自动保存草稿:关";
                    stlblAutoSaveNotify.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("打开工作面突出预测表单草稿失败:" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 将当前突出预测表单保存为草稿
        /// </summary>
        private void tsbSaveAsDraft_Click(object sender, EventArgs e)
        {
            try
            {
                string rtnStr = SaveDraftSheetToDB(EnumOutburstDraftSheetType.ManSaveDraft);
                if (string.IsNullOrEmpty(rtnStr)) throw new Exception("将当前工作面突出预测表单保存为草稿失败");
                MessageBox.Show("将当前工作面突出预测表单保存为草稿成功,名称为\"" + rtnStr + "\"\n"
                              + "下次进入系统后你可以继续录入当前工作面的突出预测表单."
                              , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                string tmpMsg = "在保存采煤面突出预测表单过程中发生错误:" + ex.Message + ",请重试或与开发商联系";
                MessageBox.Show(tmpMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 设置保存突出预测表单设置
        /// </summary>
        private void tsbSaveSetting_Click(object sender, EventArgs e)
        {
            // After the settings dialog closes with OK, a session in progress follows the new
            // setting at once. Without a session, the next session picks it up when it starts.
            frmDraftSheetSetting tmpTestDlg = new frmDraftSheetSetting();
            if (tmpTestDlg.ShowDialog() == DialogResult.OK)
            {
                if (m_IsEditing)
                {
                    if (OutburstSheetUtil.IsAutoSaveDraft)
                    {
                        tmrAutoSave.Interval = OutburstSheetUtil.AutoSaveDraftInternal;
                        tmrAutoSave.Start();                        
                        stlblAutoSaveMode.Text = "自动保存草稿:开";
                        stlblAutoSaveNotify.Text = "";
                    }
                    else
                    {
                        tmrAutoSave.Stop();
                        stlblAutoSaveMode.Text = "自动保存草稿:关";
                        stlblAutoSaveNotify.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// 保存采煤工作面预测表单及预警
        /// </summary>
        private void tsbSaveAndPrewarning_Click(object sender, EventArgs e)
        {
            //1,检查开孔基本信
            if (!ValidateUIData(true)) return;
            // The save runs in order: the general record and serialized sheets in one transaction,
            // then the indicator values in a second. Then the prewarning request, draft cleanup
            // and the switch to the read-only state follow. A failure shows a message and leaves
            // the session editable and marked as updated.
            try
            {
                int mSheetIdx = 0;
                Grid mMasterSheet = m_SheetBoreAllotList.Values[mSheetIdx].Value;
                // Cell (2, 31) of the first sheet holds the cycle footage text, stored unconverted
                // as CycNumber.
                Cell tmpCell = mMasterSheet.Cell(2, 31);
                string cycNumber = tmpCell.Text;
                tmpCell = mMasterSheet.Cell(2, 40);
                int tmpYear = tmpCell.IntegerValue;
                tmpCell = mMasterSheet.Cell(2, 46);
                int tmpMonth = tmpCell.IntegerValue;
                tmpCell = mMasterSheet.Cell(2, 50);
                int tmpDay = tmpCell.IntegerValue;
                // The date cells passed ValidateUIData, so this constructor gets a valid year,
                // month and day.
                this.m_BoreFinishDate = new DateTime(tmpYear, tmpMonth, tmpDay);

                //2,收集出试点预测表单表的数据
                SortedList<int, SortedList<int, double>> tmpSDepthValueList;
                SortedList<int, SortedList<int, double>> tmpK1DepthValueList;
                if (!GatherBoreK1AndSFromUI(out tmpSDepthValueList, out tmpK1DepthValueList))
                    throw new Exception("收集采煤面突出预测指标值失败");

                //3,收集平均煤层厚度及松软厚度值
                double tmpAvgLooseThick = 0;
                double tmpAvgCoalCurThick = 0;
                // Its result is not checked; on failure both averages stay 0 and are saved as
                // such.
                GatherAvgLooseAndCoalThickFromUI(out tmpAvgLooseThick, out tmpAvgCoalCurThick);

                //4,保存表单表及明细
                int NewGeneralRID = -1;
                int DeleteGeneralRID = -1;
                // NewGeneralRID and DeleteGeneralRID returned here are what SaveForecastGuiValues
                // uses to remove the old values and tie the new ones to the record.
                if (!SaveForecastGeneralInfo(tmpAvgCoalCurThick, m_UserBaseInfo.UserName, cycNumber, out NewGeneralRID, out DeleteGeneralRID)) 
                    throw new Exception("保存采煤面突出预测表单失败");
                if (!SaveForecastGuiValues(NewGeneralRID, DeleteGeneralRID, tmpSDepthValueList,
                                      tmpK1DepthValueList, tmpAvgLooseThick, tmpAvgCoalCurThick,
                                      m_BoreFinishDate, m_UserBaseInfo.UserName))
                    throw new Exception("从采煤面预测表提取预警数据失败");

                //5,申请预警
                bool isOutburstFace = m_CurWorkFaceInfo.IsOutburstFace;
                // Only faces marked as outburst faces trigger the owner form's advance/prewarning
                // method.
                if (isOutburstFace)
                    RequestPrewarning();

                //6,清理数据
                m_IsUpdated = false;
                m_IsEditing = false;
                // The session ends but the sheets stay visible, so printing and export remain
                // available.
                InitUIControl(m_IsEditing, true);
                // Drafts saved for this forecast key are deleted once the final sheet is stored.
                OutburstSheetUtil.DeleteAllDraftSheetFromDB(m_CurWorkFaceInfo.WorkFaceCode, m_LatestWorkLogID, m_BoreUseType, m_BoreGroupID);
                // The notice about deleted drafts is shown only when auto-save was running, and
                // the timer is stopped with it.
                if (this.tmrAutoSave.Enabled)
                {
                    this.stlblAutoSaveNotify.Text = "当前工作面突出预测表单保存成功,系统已经删除在此期间保存的所有草稿.";
                    this.tmrAutoSave.Stop();
                }
                else
                    this.stlblAutoSaveNotify.Text = "";
            }
            catch (Exception ex)
            {
                string tmpMsg = "在保存采煤面突出预测表单过程中发生错误:" + ex.Message + ",请重试或与开发商联系";
                MessageBox.Show(tmpMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 取消采煤工作面预测表单
        /// </summary>
        private void tsbCancel_Click(object sender, EventArgs e)
        {
            // The confirmation defaults to No, because Yes discards all sheet data of the session.
            string tmpMsg = "当前工作面突出预测表单修改,如果取消将丢失所有数据,是否取消?";
            if (MessageBox.Show(tmpMsg, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                                            MessageBoxDefaultButton.Button2) == DialogResult.No) return;
            try
            {
                // The timer is stopped before the state is cleared so no auto-save runs on an
                // empty sheet set.
                tmrAutoSave.Enabled = false;                
                //1,重置数据变量，初始化面板
                m_CurWorkFaceInfo = null;
                m_BoreDescriptList.Clear();
                m_BoreSheetAllotList.Clear();
                m_SheetBoreAllotList.Clear();
                m_SheetInfoList.Clear();
                m_SheetEditCellList.Clear();
                m_SheetNoEditRangeList.Clear();
                
                this.tabCtrlMain.TabPages.Clear();
                m_IsEditing = false;
                m_IsUpdated = false;
                InitUIControl(m_IsEditing, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 打印当前表单的Sheet表单文件
        /// </summary>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected tab index is used as the sheet index, which holds because tabs are
                // added in sheet order.
                int curIdx = this.tabCtrlMain.SelectedIndex;
                Grid tmpPrintGrid = m_SheetBoreAllotList.Values[curIdx].Value;
                // Print colors are applied only for the print call and restored straight after it.
                ProcessGridPrintCtrl(curIdx, true);
                tmpPrintGrid.Print();
                ProcessGridPrintCtrl(curIdx, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 打印当前的Sheet表单文件的页面设置
        /// </summary>
        private void tsbPrintSet_Click(object sender, EventArgs e)
        {
            try
            {
                int curIdx = this.tabCtrlMain.SelectedIndex;
                Grid tmpPrintGrid = m_SheetBoreAllotList.Values[curIdx].Value;
                // The page setup is applied to the selected sheet's grid only.
                tmpPrintGrid.ShowPageSetupDialog();
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 预览当前面板关联的Grid表单
        /// </summary>
        private void tsbPreview_Click(object sender, EventArgs e)
        {
            try
            {
                int curIdx = this.tabCtrlMain.SelectedIndex;
                Grid tmpPrintGrid = m_SheetBoreAllotList.Values[curIdx].Value;
                ProcessGridPrintCtrl(curIdx, true);
                // Print colors are applied for the preview and restored after it returns.
                tmpPrintGrid.PrintPreview();
                ProcessGridPrintCtrl(curIdx, false);
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// 将当前面板关联的Sheet表导出为xls或pdf文件
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            try
            {
                int curIdx = this.tabCtrlMain.SelectedIndex;
                Grid tmpPrintGrid = m_SheetBoreAllotList.Values[curIdx].Value;
                // The suggested file name is the face name followed by the sheet caption.
                string sheetTitle = m_CurWorkFaceInfo.WorkFaceName + m_SheetInfoList[curIdx].Value;
                SaveFileDialog tmpSaveFileDialog = new SaveFileDialog();
                tmpSaveFileDialog.CheckFileExists = false;
                tmpSaveFileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
                tmpSaveFileDialog.Filter = "Excel文件(*.xls)|*.xls|Adobe PDF文件(*.pdf)|*.pdf";
                tmpSaveFileDialog.FilterIndex = 1;
                tmpSaveFileDialog.FileName = sheetTitle;
                tmpSaveFileDialog.Title = "导出" + this.Text;
                if (tmpSaveFileDialog.ShowDialog() != DialogResult.OK) return;
                ProcessGridPrintCtrl(curIdx, true);
                // Filter index 1 is Excel; any other choice exports PDF. Print colors are applied
                // for the export and restored after it.
                if (tmpSaveFileDialog.FilterIndex == 1)
                    tmpPrintGrid.ExportToExcel(tmpSaveFileDialog.FileName, true, true);
                else
                    tmpPrintGrid.ExportToPDF(tmpSaveFileDialog.FileName);
                ProcessGridPrintCtrl(curIdx, false);
            }
            catch (Exception)
            {
                return;
            }
        }       

        /// <summary>
        /// 退出采煤工作面预测表单
        /// 如果数据已经修改,则询问是否要保存
        /// </summary>
        private void tsbExit_Click(object sender, EventArgs e)
        {
            // Only an edited session asks about saving; Yes runs the full save and prewarning, and
            // Cancel keeps the form open.
            if (m_IsEditing && m_IsUpdated)
            {
                string tmpMsg = "采煤面" + m_CurWorkFaceInfo.WorkFaceName + "的预测表单数据已经修改,是否保存?";
                DialogResult testDialog = MessageBox.Show(tmpMsg, Application.ProductName, MessageBoxButtons.YesNoCancel,
                                                     MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                if (testDialog == DialogResult.Yes)
                {
                    tsbSaveAndPrewarning_Click(this, new EventArgs());
                    // m_IsUpdated is cleared only by a successful save, so a failed save keeps the
                    // form open for another try.
                    if (m_IsUpdated) return;
                }
                else if (testDialog == DialogResult.Cancel) return;
            }
            this.Close();
        }

        /// <summary>
        /// 单击Grid表单中的Cell
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void ActiveSheetGrid_Click(object Sender, System.EventArgs e)
        {
            // Opens the bore description dialog when the user clicks a column-36 cell in the rows
            // of an assigned bore. It passes the bore's current indicator maxima, caches the
            // description per BoreID for SaveForecastGuiValues, and writes the built text into the
            // clicked cell.
            try
            {
                int sheetIdx = this.tabCtrlMain.SelectedIndex;
                Grid testTabPage = m_SheetBoreAllotList.Values[sheetIdx].Value;
                EnumOutburstSheetType sheetType = m_SheetInfoList[sheetIdx].Key;
                int boreCount = m_SheetBoreAllotList.Values[sheetIdx].Key;
                Cell tmpCell = testTabPage.ActiveCell;
                bool IsAllotEndDepth = false;
                int curBoreIdx = 0;
                if (sheetType == EnumOutburstSheetType.CoalFaceHeadSheet)
                {
                    // Both rows of each assigned bore count, so the description can be opened from
                    // either indicator row. Clicks anywhere else are ignored.
                    if (tmpCell.Row >= CHeadTopDepthValueRowIdx && tmpCell.Row < CHeadTopDepthValueRowIdx + boreCount * 2
                        && tmpCell.Col == CEndDepthColIdx)
                        IsAllotEndDepth = true;
                }
                else
                {
                    if (tmpCell.Row >= CFootTopDepthValueRowIdx && tmpCell.Row < CFootTopDepthValueRowIdx + boreCount * 2
                        && tmpCell.Col == CEndDepthColIdx)
                        IsAllotEndDepth = true;
                }
                if (!IsAllotEndDepth) return;
                int boreID = GetBoreIDFromUIGrid(sheetIdx, tmpCell.Row);
                // The position in BoreID order is what CalcMaxK1AndS(int, ...) expects as its
                // index.
                curBoreIdx = this.m_AllBoreInfoList.Keys.IndexOf(boreID);

                //获取当前钻孔两项指标的最大值
                double tmpMaxK1Value = 0;
                double tmpMaxQValue = 0;
                this.CalcMaxK1AndS(curBoreIdx, out tmpMaxK1Value, out tmpMaxQValue);

                IWorkFaceBoreDescriptInfo tmpBoreDescriptInfo = null;
                // The first click on a bore creates its description object with today's date and
                // the maxima. Later clicks reuse the cached object and only update its maxima, so
                // earlier choices are kept.
                if (!m_BoreDescriptList.ContainsKey(boreID))
                {
                    SortedList<int, WorkFaceBoreInfo> tmpBoreInfoList = new SortedList<int, WorkFaceBoreInfo>();
                    tmpBoreInfoList.Add(boreID, m_AllBoreInfoList[boreID]);
                    tmpBoreDescriptInfo = new CoalFaceBoreDescriptInfo(m_CurWorkFaceInfo, tmpBoreInfoList, m_BoreUseType, DateTime.Now, tmpMaxK1Value, tmpMaxQValue,m_CurInputValue);
                    m_BoreDescriptList.Add(boreID, tmpBoreDescriptInfo);
                }
                else
                {
                    tmpBoreDescriptInfo = m_BoreDescriptList[boreID];
                    tmpBoreDescriptInfo.CalcFirstGuiMaxValue = tmpMaxK1Value;
                    tmpBoreDescriptInfo.CalcSecondGuiMaxValue = tmpMaxQValue;
                }
                frmBoreRemarkBuilder tmpBRDialog = new frmBoreRemarkBuilder(tmpBoreDescriptInfo);
                // Cancel leaves the cell and cached description as they were.
                if (tmpBRDialog.ShowDialog() == DialogResult.Cancel)
                    return;
                IWorkFaceBoreDescriptInfo tmpNewBoreDescriptInfo = tmpBRDialog.CurBoreDescriptInfo;
                string tmpRemarkText = tmpNewBoreDescriptInfo.BuildDescription();
                // When the returned description has no bores, the built text is not written to the
                // cell.
                if (tmpNewBoreDescriptInfo.AllBoreInfoList == null || tmpNewBoreDescriptInfo.AllBoreInfoList.Count == 0)
                    return;
                tmpCell.Text = tmpRemarkText;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 定时备份草稿表单
        /// </summary>
        private void tmrAutoSave_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped during the save so no further tick is raised while it runs.
                // It is restarted on both the success and the error path, so the interval counts
                // from the end of each save.
                tmrAutoSave.Enabled = false;
                string rtnStr = SaveDraftSheetToDB(EnumOutburstDraftSheetType.AutoSaveDraft);
                if (string.IsNullOrEmpty(rtnStr))
                    throw new Exception("将突出预测表单保存为草稿失败");
                string tmpMSG = System.DateTime.Now.ToString("HH:mm:ss") + " 将突出预测表单保存为草稿成功,名称为\"" + rtnStr + "\",下次进入系统后你可以继续录入当前工作面的突出预测表单.";
                // The outcome, with the time of day, goes to the status bar instead of a dialog so
                // auto-save never interrupts typing.
                this.stlblAutoSaveNotify.Text = tmpMSG;
                tmrAutoSave.Enabled = true;
            }
            catch (Exception ex)
            {
                string tmpMsg = System.DateTime.Now.ToString("HH:mm:ss") + " 在保存采煤面突出预测表单过程中发生错误:" + ex.Message + ",请重试或与开发商联系";
                this.stlblAutoSaveNotify.Text = tmpMsg;                
                tmrAutoSave.Enabled = true;
            }
        }

        #endregion

        #region 为了保持向后兼容在这里加入一些必要的属性、函数、组件等

        /// <summary>
        /// 申请预警
        /// </summary>
        private void RequestPrewarning()
        {
            // Finds a public method named AdvanceWorkFace on the owner form by reflection and
            // calls it with the face, the face, DrillHole as advance type and false, or the face
            // alone, depending on whether it takes 3, 2 or 1 parameters. Any other count, or no
            // such method, does nothing.
            try
            {
                Form tmpOwnerForm = this.Owner;
                if (tmpOwnerForm != null)
                {
                    Type tmpFormType = tmpOwnerForm.GetType();
                    // GetMethod with only a name finds public methods and throws when several
                    // overloads share the name. That error is caught and logged below like any
                    // failure inside the called method.
                    MethodInfo pMethodinfo = tmpFormType.GetMethod("AdvanceWorkFace");
                    if (pMethodinfo != null)
                    {
                        ParameterInfo[] pInfomationArray = pMethodinfo.GetParameters();
                        int nPara = pInfomationArray.Length;
                        if (nPara == 3)
                        {
                            pMethodinfo.Invoke(tmpOwnerForm, new object[] { m_CurWorkFaceInfo , EnumWorkFaceAdvanceType.DrillHole, false });
                        }
                        else if (nPara == 2)
                        {
                            pMethodinfo.Invoke(tmpOwnerForm, new object[] { m_CurWorkFaceInfo, EnumWorkFaceAdvanceType.DrillHole});
                        }
                        else if (nPara == 1)
                        {
                            pMethodinfo.Invoke(tmpOwnerForm, new object[] { m_CurWorkFaceInfo});
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged only; the forecast is already saved when this runs, so a
                // failed request does not undo it.
                EventLoggerFactory.GetLoggerFactory().FirstEventLogger.LogEvent(ex);
            }
        }

       #endregion
    }
}
