/*
 * Wraps one coal-face log record, loaded by the base class from its log ID, and exposes its time
 * window and lengths for a stope work face. The constructor keeps a reference to a shared
 * indicator list passed by the caller, takes the start time from the base record's m_CoalDate, and
 * then computes the end time. For a new record the end time is the database server's current
 * clock. Otherwise it is the CoalDate of the next log for the same face. TotalLength and DugLength
 * return either the M-tunnel or the W-tunnel figures, depending on ProWKFaceTunnlState, which
 * callers may change at any time.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXVOTEC.MSRP;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 记录日志信息
    /// </summary>
    class GuiCoalLogInfo : CoalLogBaseInfo, IGuiDugInfo
    {
        /// <summary>
        /// The default makes TotalLength and DugLength report the W-tunnel figures until the state
        /// is set otherwise.
        /// </summary>
        EnumGuiWKFaceTunlState m_WKFaceTunnlState = EnumGuiWKFaceTunlState.ItemWTunl;
        SortedList m_GuiInfoCol = new SortedList();
        public EnumWorkFaceType ProRelationWKFaceType
        {
            // Returns Stope whatever the loaded record contains.
            get { return EnumWorkFaceType.Stope; }
        }
        public EnumGuiWKFaceTunlState ProWKFaceTunnlState
        {
            get { return this.m_WKFaceTunnlState; }
            set { this.m_WKFaceTunnlState = value; }
        }
        System.DateTime m_DugStartTime;
        public System.DateTime ProDugStartTime
        {
            get { return this.m_DugStartTime; }
        }
        System.DateTime m_DugEndTime;
        public System.DateTime ProDugEndTime
        {
            get { return this.m_DugEndTime; }
        }
        public double TotalLength
        {
            get
            {
                // Only ItemMTunl selects the M fields; every other state value falls through to
                // the W fields.
                if (this.m_WKFaceTunnlState == EnumGuiWKFaceTunlState.ItemMTunl)
                {
                    return this.m_TotalMLength;
                }
                else
                {
                    return this.m_TotalWLength;
                }
            }
        }
        public double DugLength
        {
            get
            {
                // Uses the same state test as TotalLength, so both properties always report the
                // same tunnel.
                if (this.m_WKFaceTunnlState == EnumGuiWKFaceTunlState.ItemMTunl)
                {
                    return this.m_MTunLength;
                }
                else
                {
                    return this.m_WTunLength;
                }
            }
        }
        public GuiCoalLogInfo(int LogID, ref SortedList GuiInfoCol)
            : base(LogID)
        {
            // Stores the caller's list object itself, so later additions to that list are visible
            // to FunGetGuiInfo.
            m_GuiInfoCol = GuiInfoCol;
            m_DugStartTime = m_CoalDate;
            // Relies on base(LogID) having already filled m_CoalDate, CoalLogID, CoalFaceID and
            // m_IsNew.
            m_DugEndTime = FunGetDugEndTime(base.CoalLogID);
        }
        //求本次的截至时刻
        private DateTime FunGetDugEndTime(int DugLogID)
        {
            try
            {
                DateTime DugEndtime;
                if (m_IsNew == true)//是新的隐患记录
                {
                    // A new record has no later log yet, so the open window ends at the server's
                    // current time.
                    DugEndtime = FunGetServerNowTime();
                }
                else
                {
                    SqlConnection sqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                    SqlCommand sqlCmd = sqlConn.CreateCommand();
                    // The subquery finds the smallest CoalLogID above this one on the same face,
                    // and the outer query returns that log's CoalDate; for example, with logs 10,
                    // 14 and 20 on a face and DugLogID 14, the result is log 20's date.
                    string sqlStrr = "SELECT CoalDate FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MM_CoalLog) + " WHERE CoalFaceID=@CoalFaceID AND CoalLogID IN " +
                        "(SELECT TOP 1 CoalLogID FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MM_CoalLog) + " WHERE CoalLogID>@DugLogID AND CoalFaceID=@CoalFaceID ORDER BY CoalLogID)";
                    sqlCmd.Parameters.AddWithValue("@CoalFaceID", base.CoalFaceID.ToString());
                    sqlCmd.Parameters.AddWithValue("@DugLogID", DugLogID);
                    using (sqlConn)
                    {
                        sqlCmd.CommandText = sqlStrr;
                        sqlConn.Open();
                        // When no later log exists, ExecuteScalar returns null and the cast
                        // throws; the catch below then supplies the end time.
                        DugEndtime = (DateTime)(sqlCmd.ExecuteScalar());
                        sqlConn.Close();
                    }


                }
                return DugEndtime;

            }
            catch
            {
                // Any failure, including a missing next log, yields the client's local clock
                // rather than the server's.
                return DateTime.Now;

            }
        }

        /// <summary>
        /// 获得服务器端当前时间
        /// </summary>
        /// <returns></returns>
        private DateTime FunGetServerNowTime()
        {
            try
            {
                SqlConnection sqlConn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                SqlCommand sqlCmd = sqlConn.CreateCommand();
                string sqlStrr = "SELECT GETDATE() AS ServerNowTime";
                DateTime ServerNowDate;
                using (sqlConn)
                {
                    sqlCmd.CommandText = sqlStrr;
                    sqlConn.Open();
                    ServerNowDate = (DateTime)(sqlCmd.ExecuteScalar());
                    sqlConn.Close();
                }
                return ServerNowDate;
            }
            catch
            {
                // On failure the client's local time is returned, which may differ from the server
                // clock read above.
                return DateTime.Now;
            }
        }
        /// <summary>
        /// 通过指标ID获取指标信息
        /// </summary>
        /// <param name="GuiID"></param>
        /// <returns></returns>
        public WKFaceRelationGuidInfo FunGetGuiInfo(string GuiID)
        {
            // The SortedList indexer returns null for an absent key, so an unknown GuiID gives
            // null; a null GuiID throws.
            WKFaceRelationGuidInfo GuiInfo = (WKFaceRelationGuidInfo)m_GuiInfoCol[GuiID];
            return GuiInfo;
        }
    }
}
