/*
 * Loads one coal-log record by its ID in the constructor and exposes it through read-only
 * properties. The constructor reads the row's fields, then counts later records (higher CoalLogID)
 * of the same coal face to set m_IsNew. Both queries share one open connection. If no row has the
 * ID, the constructor returns after the first query and keeps the defaults: an empty face ID, zero
 * values and m_IsNew false.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MetadataLib
{
    /// <summary>
    /// 采煤日志（采煤记录表 CoalLog 的一行）：一次回采的日期、班次，机巷（M）与风巷（W）的本次进尺和累计进尺
    /// </summary>
    public class CoalLogBaseInfo
    {
        protected int m_CoalLogID;
        protected string m_CoalFaceID = "";
        protected DateTime m_CoalDate;
        protected int m_CoalClassID;
        protected double m_MTunLength;
        protected double m_WTunLength;
        protected double m_TotalMLength;
        protected double m_TotalWLength;
        /// <summary>
        /// 是否是该采煤面最新的一条记录（其后没有记录）
        /// </summary>
        protected bool m_IsNew = false;

        public CoalLogBaseInfo(int CoalLogID)
        {
            m_CoalLogID = CoalLogID;
            string strTable = ZipClassName.GetLayerFullName(EnumLayerName.CoalLog);
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT CoalFaceID,CoalDate,CoalClassID,MTunLength,WTunLength,TotalMLength,TotalWLength FROM "
                    + strTable + " WHERE CoalLogID=" + CoalLogID.ToString(), conn);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    if (!rd.Read()) return;
                    // A null column becomes an empty string, DateTime.MinValue or 0 instead of
                    // failing in conversion.
                    m_CoalFaceID = rd.IsDBNull(0) ? "" : rd[0].ToString();
                    m_CoalDate = rd.IsDBNull(1) ? DateTime.MinValue : Convert.ToDateTime(rd[1]);
                    m_CoalClassID = rd.IsDBNull(2) ? 0 : Convert.ToInt32(rd[2]);
                    m_MTunLength = rd.IsDBNull(3) ? 0 : Convert.ToDouble(rd[3]);
                    m_WTunLength = rd.IsDBNull(4) ? 0 : Convert.ToDouble(rd[4]);
                    m_TotalMLength = rd.IsDBNull(5) ? 0 : Convert.ToDouble(rd[5]);
                    m_TotalWLength = rd.IsDBNull(6) ? 0 : Convert.ToDouble(rd[6]);
                }
                // The same command is reused with new text and a parameter for the face ID. If a
                // face has records 10, 11 and 12, only record 12 counts zero later rows, so only
                // record 12 gets m_IsNew true.
                cmd.CommandText = "SELECT COUNT(*) FROM " + strTable + " WHERE CoalFaceID=@CoalFaceID AND CoalLogID>" + CoalLogID.ToString();
                cmd.Parameters.AddWithValue("@CoalFaceID", m_CoalFaceID);
                m_IsNew = Convert.ToInt32(cmd.ExecuteScalar()) == 0;
            }
        }

        public int CoalLogID { get { return m_CoalLogID; } }
        public string CoalFaceID { get { return m_CoalFaceID; } }
        public DateTime CoalDate { get { return m_CoalDate; } }
        public int CoalClassID { get { return m_CoalClassID; } }
        public double MTunLength { get { return m_MTunLength; } }
        public double WTunLength { get { return m_WTunLength; } }
        public double TotalMLength { get { return m_TotalMLength; } }
        public double TotalWLength { get { return m_TotalWLength; } }
    }
}
