/*
 * Describes one tunnel digging log, holding its start and end times and a collection of survey
 * point entries keyed by point ID. The start time is the log's own dig date from the base class.
 * The end time is the dig date of the next log for the same dig face, or the database server's
 * current time when IsFirstDugLog() returns true. If either query fails, the local clock is used.
 * The point collection is passed in by the caller and searched by FunGetGuiInfo.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;
namespace IXVOTEC.MSRP.WFPClient
{
    //一条掘进记录的详细信息其中包括掘进开始时间和掘进结束时间以及相关的测线测点控制点信息

    class DugLogInfoWithDugTimeAndGui : DugLogBaseInfo, IGuiDugInfo
    {
        //掘进记录中的掘进开始日期时间
        protected DateTime m_DugStartTime;
        public DateTime ProDugStartTime
        {
            get { return m_DugStartTime; }
        }
        //掘进记录中的掘进结束日期时间

        protected DateTime m_DugEndTime;

        public DateTime ProDugEndTime
        {
            get { return m_DugEndTime; }
        }
        //与有关联掘进相应面ID信息
        public EnumWorkFaceType ProRelationWKFaceType
        {
            get {
                // Always reports the digging work face type, whatever the log.
                return  EnumWorkFaceType.掘进工作面 ;
            }
        }
        //掘进相关的测线ID
        protected string m_strRelationTunlID = "";
        public string ProRelationTunlID
        {
            get { return m_strRelationTunlID ; }
        }

        //掘进所涉及到的测点和控制点信息集合
        protected SortedList m_GuiInfoCol = new SortedList(0);
        protected bool m_IsGuiNull = false ;

        public DugLogInfoWithDugTimeAndGui(int pDugLogID,ref SortedList GuiInfoCol):base(pDugLogID)
        {
            //缺省情况下给出掘进开始时间
            m_DugStartTime = m_DugDate;
            // The end time is queried once, when the object is built, and then cached.
            m_DugEndTime = FunGetDugEndTime(pDugLogID);

            // The caller's list object is kept, not copied, so entries the caller adds later are
            // also visible here.
            m_GuiInfoCol = GuiInfoCol;
        }
        //获取掘进结束日期
        private DateTime FunGetDugEndTime(int DugLogID)
        {
            try
            {
                if (IsFirstDugLog())
                {
                    return FunGetServerNowTime();
                }
                //获取指定掘进面的指定掘进记录的下条掘进记录的测量日期

                SqlConnection cn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString );

                SqlCommand cmd = cn.CreateCommand();

                // The subquery picks the lowest DugLogID above this one for the same face. For
                // example, with logs 5, 8 and 12, log 5 gets the DugDate of log 8. If no later log
                // exists, ExecuteScalar returns null, the cast throws, and the catch returns the
                // local time.
                string strSql = "SELECT DugDate FROM " + ZipClassName.GetLayerFullName( EnumLayerName.巷道掘进记录 ) + " WHERE DugFaceID=@DugFaceID"
                    + " AND DugLogID IN (SELECT TOP 1 DugLogID FROM " + ZipClassName.GetLayerFullName(EnumLayerName.巷道掘进记录) +
                    " WHERE DugLogID>" + this.DugLogID + " AND DugFaceID=@DugFaceID ORDER BY DugLogID)";

                using (cn)
                {
                    cmd.CommandText = strSql;
                    // One parameter fills both @DugFaceID placeholders in the outer query and the
                    // subquery.
                    cmd.Parameters.AddWithValue("@DugFaceID", DugFaceID.ToString());
                    cn.Open();

                    return (DateTime)cmd.ExecuteScalar();
                }
            }
            catch
            {
                return System.DateTime.Now;
            }

        }
        //获取现在服务器的时间
        private DateTime FunGetServerNowTime()
        {
            try
            {
                SqlConnection cn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);

                SqlCommand cmd = cn.CreateCommand();

                // The server clock is used so that the end time is on the same clock as the stored
                // dig dates.
                string strSql = "SELECT GETDATE() AS ServerNowTime";

                using (cn)
                {
                    cmd.CommandText = strSql;
                    cn.Open();

                    return (DateTime)cmd.ExecuteScalar();
                }
            }
            catch
            {
                return System.DateTime.Now;
            }

        }
        //通过读取测点代码来获取集合中对应封装类
        public WKFaceRelationGuidInfo FunGetGuiInfo(string GuiID)
        {
            // The SortedList indexer returns null for a key it does not hold, so an unknown GuiID
            // gives null rather than an exception.
            WKFaceRelationGuidInfo GetGuiInfo = (WKFaceRelationGuidInfo)m_GuiInfoCol[GuiID];
            return GetGuiInfo;
        }
    }
}
