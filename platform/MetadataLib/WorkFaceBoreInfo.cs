/*
 * Maps records of the bore table to objects and answers the grouping questions that bore entry
 * needs. All reads go through Query, which selects the CColumns list with a caller-supplied WHERE
 * clause and named parameters and returns objects in BoreNum, BoreID order; single values go
 * through Scalar. SaveToDB writes the same column list back, inserting when BoreID is 0 or less
 * and updating otherwise. The static helpers work on one face and one work log: they find the
 * latest or next group number, the bores of a group, the latest bore dates, and the along-face
 * order of a coal-face group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MetadataLib
{
    /// <summary>
    /// 工作面钻孔信息（钻孔表 CHT_YUCEKONGSHUXINXI 的一行）。
    /// 一个工作面每个作业日志（循环）内的钻孔分组：组号在同一循环内递增，第一组为预测钻孔，其后各组为效检钻孔；
    /// 孔号（BoreNum）在组内从1开始。
    /// </summary>
    public class WorkFaceBoreInfo
    {
        /// <summary>
        /// Column order matters. Query reads columns by name, but SaveToDB drops the leading BoreID
        /// and pairs the remaining 25 names with its values array by position.
        /// </summary>
        private const string CColumns = "BoreID,FaceID,OperationLogID,BoreUseType,GroupNum,BoreNum,BoreName,BoreDate,Class,BoreR,BoreDepth,"
            + "BoreQJ,BoreJJ,BoreFW,BoreWZ1,BoreWZ2,BoreWZ3,BoreWZ4,BoreSpace,ViewPoint,Direction,CoalBoreDirection,MTunnDirection,OperatorID,RcdTime,Remark";

        /// <summary>
        /// 0 marks a bore not yet saved, and -1 marks a bore requested by an ID that has no row.
        /// SaveToDB inserts in both cases.
        /// </summary>
        private int m_BoreID = 0;
        private DateTime m_RcdTime = DateTime.Now;

        /// <summary>
        /// 新钻孔（保存时取得钻孔ID）
        /// </summary>
        public WorkFaceBoreInfo()
        {
            // Text properties start empty and the bore date starts as today, so a new bore can be
            // saved without setting them.
            BoreName = "";
            Class = "";
            Remark = "";
            ToWorkFaceID = "";
            OperatorID = "";
            BoreDate = DateTime.Today;
        }

        /// <summary>
        /// 从数据库读取钻孔；钻孔不存在时 BoreID 为 -1
        /// </summary>
        public WorkFaceBoreInfo(int BoreID) : this()
        {
            // Query fills this object from the first row, so nothing needs to be copied. With no
            // row, the defaults from this() stay and BoreID becomes -1.
            if (Query(this, "BoreID=@BoreID", "@BoreID", BoreID).Count == 0)
                m_BoreID = -1;
        }

        #region 属性

        public int BoreID { get { return m_BoreID; } }
        /// <summary>所属工作面编码</summary>
        public string ToWorkFaceID { get; set; }
        /// <summary>所属作业日志（循环）ID</summary>
        public int OperationLogID { get; set; }
        public EnumBoreUseType UseType { get; set; }
        /// <summary>组号（同一循环内）</summary>
        public int GroupNum { get; set; }
        /// <summary>孔号（组内序号）</summary>
        public int BoreNum { get; set; }
        public string BoreName { get; set; }
        /// <summary>施工日期</summary>
        public DateTime BoreDate { get; set; }
        /// <summary>施工班次名称</summary>
        public string Class { get; set; }
        /// <summary>孔径(毫米)</summary>
        public double BoreR { get; set; }
        /// <summary>孔深(米)</summary>
        public double BoreDepth { get; set; }
        /// <summary>倾角(度)</summary>
        public double BoreQJ { get; set; }
        /// <summary>与巷道中线夹角(度)</summary>
        public double BoreJJ { get; set; }
        /// <summary>方位角(度)</summary>
        public double BoreFW { get; set; }
        /// <summary>距中线(米)</summary>
        public double BoreWZ1 { get; set; }
        public double BoreWZ2 { get; set; }
        /// <summary>距底板(米)</summary>
        public double BoreWZ3 { get; set; }
        /// <summary>距机巷或风巷(米)，见 CoalBoreDirection</summary>
        public double BoreWZ4 { get; set; }
        /// <summary>与前一孔的间距(米)</summary>
        public double BoreSpace { get; set; }
        /// <summary>距后视点(米)</summary>
        public double ViewPoint { get; set; }
        /// <summary>与中线夹角方向：0 左，1 右</summary>
        public int Direction { get; set; }
        /// <summary>BoreWZ4 的起点：0 机巷，1 风巷</summary>
        public int CoalBoreDirection { get; set; }
        /// <summary>机巷位置：0 左，1 右</summary>
        public int MTunnDirection { get; set; }
        public string OperatorID { get; set; }
        /// <summary>记录时间</summary>
        public DateTime RcdTime { get { return m_RcdTime; } }
        public string Remark { get; set; }

        #endregion

        /// <summary>
        /// 新钻孔插入数据库并取得钻孔ID，已有钻孔更新
        /// </summary>
        public bool SaveToDB()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    conn.Open();
                    // The write and the ID lookup run in one transaction. If anything throws
                    // before Commit, disposing the connection leaves none of it committed.
                    SqlTransaction trans = conn.BeginTransaction();
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    // Skips BoreID, which is never written, leaving the 25 columns from FaceID
                    // through Remark.
                    string[] cols = CColumns.Substring("BoreID,".Length).Split(',');
                    if (m_BoreID <= 0)
                    {
                        // The record time is set only when inserting. An update writes back the
                        // time the bore was first recorded.
                        m_RcdTime = DateTime.Now;
                        // Produces INSERT INTO table (FaceID,OperationLogID,...) VALUES
                        // (@FaceID,@OperationLogID,...).
                        cmd.CommandText = "INSERT INTO " + TableName + " (" + string.Join(",", cols) + ") VALUES (@" + string.Join(",@", cols) + ")";
                    }
                    else
                    {
                        string sets = "";
                        foreach (string col in cols)
                            sets += (sets.Length > 0 ? "," : "") + col + "=@" + col;
                        cmd.CommandText = "UPDATE " + TableName + " SET " + sets + " WHERE BoreID=@BoreID";
                        cmd.Parameters.AddWithValue("@BoreID", m_BoreID);
                    }
                    // Values are listed in the same order as cols. Null text becomes an empty
                    // string, and the use type is stored as its integer.
                    object[] values = { ToWorkFaceID ?? "", OperationLogID, (int)UseType, GroupNum, BoreNum, BoreName ?? "", BoreDate, Class ?? "",
                        BoreR, BoreDepth, BoreQJ, BoreJJ, BoreFW, BoreWZ1, BoreWZ2, BoreWZ3, BoreWZ4, BoreSpace, ViewPoint, Direction,
                        CoalBoreDirection, MTunnDirection, OperatorID ?? "", m_RcdTime, Remark ?? "" };
                    for (int i = 0; i < cols.Length; i++)
                        cmd.Parameters.AddWithValue("@" + cols[i], values[i]);
                    cmd.ExecuteNonQuery();
                    if (m_BoreID <= 0)
                    {
                        // The new BoreID is read back as the highest BoreID of this face, inside
                        // the same transaction.
                        SqlCommand idCmd = new SqlCommand("SELECT MAX(BoreID) FROM " + TableName + " WHERE FaceID=@FaceID", conn, trans);
                        idCmd.Parameters.AddWithValue("@FaceID", ToWorkFaceID ?? "");
                        m_BoreID = Convert.ToInt32(idCmd.ExecuteScalar());
                    }
                    trans.Commit();
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception returns false with nothing logged. For a new bore, BoreID then
                // stays 0 or less.
                return false;
            }
        }

        #region 静态查询方法

        private static string TableName
        {
            get { return ZipClassName.GetLayerFullName(EnumLayerName.CHT_YUCEKONGSHUXINXI); }
        }

        /// <summary>
        /// 按条件读取钻孔（按孔号排序）；NameValues 为参数名、参数值交替
        /// </summary>
        private static List<WorkFaceBoreInfo> Query(string Where, params object[] NameValues)
        {
            return Query(null, Where, NameValues);
        }

        /// <summary>
        /// 按条件读取钻孔（按孔号排序），第一行读入 Target（不为 null 时）；NameValues 为参数名、参数值交替
        /// </summary>
        private static List<WorkFaceBoreInfo> Query(WorkFaceBoreInfo Target, string Where, params object[] NameValues)
        {
            List<WorkFaceBoreInfo> pList = new List<WorkFaceBoreInfo>();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                // Where is pasted into the SQL text, while the values travel as parameters.
                // NameValues must hold name, value pairs, such as "@FaceID" followed by the code.
                SqlCommand cmd = new SqlCommand("SELECT " + CColumns + " FROM " + TableName + " WHERE " + Where + " ORDER BY BoreNum,BoreID", conn);
                for (int i = 0; i < NameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)NameValues[i], NameValues[i + 1]);
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        // Only the first row goes into Target; later rows become new objects. All
                        // of them, Target included, are added to the returned list.
                        WorkFaceBoreInfo p = (Target != null && pList.Count == 0) ? Target : new WorkFaceBoreInfo();
                        p.m_BoreID = Convert.ToInt32(r["BoreID"]);
                        p.ToWorkFaceID = Convert.ToString(r["FaceID"]);
                        p.OperationLogID = Int(r["OperationLogID"]);
                        p.UseType = (EnumBoreUseType)Int(r["BoreUseType"]);
                        p.GroupNum = Int(r["GroupNum"]);
                        p.BoreNum = Int(r["BoreNum"]);
                        // Convert.ToString turns DBNull into an empty string, so NULL text columns
                        // read as empty.
                        p.BoreName = Convert.ToString(r["BoreName"]);
                        // A NULL date reads as DateTime.MinValue.
                        p.BoreDate = r["BoreDate"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["BoreDate"]);
                        p.Class = Convert.ToString(r["Class"]);
                        p.BoreR = Dbl(r["BoreR"]); p.BoreDepth = Dbl(r["BoreDepth"]); p.BoreQJ = Dbl(r["BoreQJ"]);
                        p.BoreJJ = Dbl(r["BoreJJ"]); p.BoreFW = Dbl(r["BoreFW"]);
                        p.BoreWZ1 = Dbl(r["BoreWZ1"]); p.BoreWZ2 = Dbl(r["BoreWZ2"]); p.BoreWZ3 = Dbl(r["BoreWZ3"]); p.BoreWZ4 = Dbl(r["BoreWZ4"]);
                        p.BoreSpace = Dbl(r["BoreSpace"]); p.ViewPoint = Dbl(r["ViewPoint"]);
                        p.Direction = Int(r["Direction"]); p.CoalBoreDirection = Int(r["CoalBoreDirection"]); p.MTunnDirection = Int(r["MTunnDirection"]);
                        p.OperatorID = Convert.ToString(r["OperatorID"]);
                        p.m_RcdTime = r["RcdTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(r["RcdTime"]);
                        p.Remark = Convert.ToString(r["Remark"]);
                        pList.Add(p);
                    }
                }
            }
            return pList;
        }

        /// <summary>
        /// DBNull reads as 0. Int and Dbl are used for every numeric column in Query.
        /// </summary>
        private static int Int(object Value)
        {
            return Value == DBNull.Value ? 0 : Convert.ToInt32(Value);
        }

        private static double Dbl(object Value)
        {
            return Value == DBNull.Value ? 0D : Convert.ToDouble(Value);
        }

        /// <summary>
        /// 执行返回单值的查询；NameValues 为参数名、参数值交替
        /// </summary>
        private static object Scalar(string Sql, params object[] NameValues)
        {
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(Sql, conn);
                for (int i = 0; i < NameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)NameValues[i], NameValues[i + 1]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 工作面已有的钻孔数
        /// </summary>
        public static int GetWorkFaceBoreCount(WorkFaceBaseInfo WorkFace)
        {
            // WorkFace must not be null. The count covers all bores of the face across every work
            // log.
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + TableName + " WHERE FaceID=@FaceID", "@FaceID", WorkFace.WorkFaceCode));
        }

        /// <summary>
        /// 工作面最近一次作业循环的钻孔组号：IsNewGroup 时为新的一组效检钻孔，否则为最近一组（及其用途）；
        /// 本循环还没有钻孔时为第1组预测钻孔
        /// </summary>
        public static int GetBoreGroupID(WorkFaceBaseInfo WorkFace, bool IsNewGroup, out EnumBoreUseType BoreUseType)
        {
            BoreUseType = EnumBoreUseType.ForecastBore;
            // Only the face's most recent work log is considered.
            int LogID = WorkFace.GetLatestWorkLogID();
            // The subquery picks the highest group number in that log, so pList holds every bore
            // of that group.
            List<WorkFaceBoreInfo> pList = Query("FaceID=@FaceID AND OperationLogID=@LogID AND GroupNum=(SELECT MAX(GroupNum) FROM " + TableName
                + " WHERE FaceID=@FaceID AND OperationLogID=@LogID)", "@FaceID", WorkFace.WorkFaceCode, "@LogID", LogID);
            // When this log has no bores yet, the answer is group 1, a forecast group, whatever
            // IsNewGroup says.
            if (pList.Count == 0) return 1;
            if (IsNewGroup)
            {
                BoreUseType = EnumBoreUseType.ValidateKickBore;
                // Example: with groups 1 and 2 present, a new group is 3 and is a check group.
                // Without IsNewGroup the answer is 2, with the use type stored on the first bore
                // of group 2.
                return pList[0].GroupNum + 1;
            }
            BoreUseType = pList[0].UseType;
            return pList[0].GroupNum;
        }

        /// <summary>
        /// 一组已有的钻孔（键为孔号）；LastLatelyWorkDate 为此前各组钻孔最迟的施工日期（没有时为 DateTime.MinValue）
        /// </summary>
        public static SortedList<int, WorkFaceBoreInfo> GetExistsBoreInfoList(WorkFaceBaseInfo WorkFace, int WorkLogID, int GroupNum, out DateTime LastLatelyWorkDate)
        {
            SortedList<int, WorkFaceBoreInfo> pList = new SortedList<int, WorkFaceBoreInfo>();
            foreach (WorkFaceBoreInfo p in Query("FaceID=@FaceID AND OperationLogID=@LogID AND GroupNum=@GroupNum",
                "@FaceID", WorkFace.WorkFaceCode, "@LogID", WorkLogID, "@GroupNum", GroupNum))
            {
                // Rows arrive in BoreNum, BoreID order, so for a repeated bore number the row with
                // the lowest BoreID is kept.
                if (!pList.ContainsKey(p.BoreNum)) pList.Add(p.BoreNum, p);
            }
            // This date covers every other group and log of the face, with only this group
            // excluded. DateOf cuts it to its date part.
            LastLatelyWorkDate = DateOf(Scalar("SELECT MAX(BoreDate) FROM " + TableName + " WHERE FaceID=@FaceID AND NOT (OperationLogID=@LogID AND GroupNum=@GroupNum)",
                "@FaceID", WorkFace.WorkFaceCode, "@LogID", WorkLogID, "@GroupNum", GroupNum));
            return pList;
        }

        /// <summary>
        /// 新一组钻孔允许的最早施工日期：工作面已有钻孔最迟的施工日期（没有时为 DateTime.MinValue）
        /// </summary>
        public static DateTime GetAllowLatelyBoreDate(WorkFaceBaseInfo WorkFace)
        {
            // Works like the date above but over all bores of the face. MAX over no rows is NULL,
            // which becomes DateTime.MinValue.
            return DateOf(Scalar("SELECT MAX(BoreDate) FROM " + TableName + " WHERE FaceID=@FaceID", "@FaceID", WorkFace.WorkFaceCode));
        }

        private static DateTime DateOf(object Value)
        {
            // Drops the time of day, so 14:30 on a given day compares equal to midnight of that
            // day.
            return Value == null || Value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(Value).Date;
        }

        /// <summary>
        /// 一个循环中某种用途最近一组钻孔的ID（按孔号排序）
        /// </summary>
        public static List<int> GetAllValidBoreInfo(string WorkFaceCode, int WorkLogID, EnumBoreUseType BoreUseType)
        {
            List<int> pIDs = new List<int>();
            // The group used is the highest among groups of the requested use type in this log.
            // Example: with group 1 forecast and groups 2 and 3 check, Check gives the IDs of
            // group 3 and ForecastBore gives those of group 1.
            foreach (WorkFaceBoreInfo p in Query("FaceID=@FaceID AND OperationLogID=@LogID AND BoreUseType=@UseType AND GroupNum=(SELECT MAX(GroupNum) FROM "
                + TableName + " WHERE FaceID=@FaceID AND OperationLogID=@LogID AND BoreUseType=@UseType)",
                "@FaceID", WorkFaceCode, "@LogID", WorkLogID, "@UseType", (int)BoreUseType))
                pIDs.Add(p.BoreID);
            return pIDs;
        }

        /// <summary>
        /// 采煤面一组钻孔沿工作面的孔号顺序：组中第一孔以距机巷或风巷定位，其余以孔间距依次排开。
        /// 第一孔距风巷定位时它排在最前（IsRingLayer 为 true），距机巷定位时它排在最后。
        /// </summary>
        public static ArrayList GetOrderBoreNumArray(EnumBoreUseType BoreUseType, int WorkLogID, string WorkFaceCode, int GroupID, out bool IsRingLayer)
        {
            ArrayList pNums = new ArrayList();
            List<WorkFaceBoreInfo> pList = Query("FaceID=@FaceID AND OperationLogID=@LogID AND BoreUseType=@UseType AND GroupNum=@GroupNum",
                "@FaceID", WorkFaceCode, "@LogID", WorkLogID, "@UseType", (int)BoreUseType, "@GroupNum", GroupID);
            foreach (WorkFaceBoreInfo p in pList)
                pNums.Add(p.BoreNum);
            // Only the first bore (lowest BoreNum) decides the direction. A value of 1 means it is
            // measured from the air roadway.
            IsRingLayer = pList.Count > 0 && pList[0].CoalBoreDirection == 1;
            // Example: bore numbers 1,2,3 measured from the haulage roadway come back as 3,2,1,
            // while from the air roadway they stay 1,2,3. An empty group gives an empty list and
            // false.
            if (pList.Count > 0 && !IsRingLayer) pNums.Reverse();
            return pNums;
        }

        #endregion
    }
}
