/*
 * Loads one dug-log record by its ID when constructed and exposes its face, date, class and
 * lengths as read-only properties. When no row has the ID, the face ID stays empty, the date stays
 * at DateTime.MinValue and all numbers stay zero. IsFirstDugLog runs its own query on a new
 * connection every time it is called.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MetadataLib
{
    /// <summary>
    /// 掘进日志（掘进记录表 DugLog 的一行）：一次掘进的日期、班次、本次进尺和累计进尺
    /// </summary>
    public class DugLogBaseInfo
    {
        protected int m_DugLogID;
        protected string m_DugFaceID = "";
        protected DateTime m_DugDate;
        protected int m_DugClassID;
        protected double m_DugLength;
        protected double m_TotalLength;

        public DugLogBaseInfo(int DugLogID)
        {
            m_DugLogID = DugLogID;
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT DugFaceID,DugDate,DugClassID,DugLength,TotalLength FROM "
                    + ZipClassName.GetLayerFullName(EnumLayerName.DugLog) + " WHERE DugLogID=" + DugLogID.ToString(), conn);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    if (!rd.Read()) return;
                    // A null column becomes an empty string, DateTime.MinValue or 0 instead of
                    // failing in conversion.
                    m_DugFaceID = rd.IsDBNull(0) ? "" : rd[0].ToString();
                    m_DugDate = rd.IsDBNull(1) ? DateTime.MinValue : Convert.ToDateTime(rd[1]);
                    m_DugClassID = rd.IsDBNull(2) ? 0 : Convert.ToInt32(rd[2]);
                    m_DugLength = rd.IsDBNull(3) ? 0 : Convert.ToDouble(rd[3]);
                    m_TotalLength = rd.IsDBNull(4) ? 0 : Convert.ToDouble(rd[4]);
                }
            }
        }

        public int DugLogID { get { return m_DugLogID; } }
        public string DugFaceID { get { return m_DugFaceID; } }
        public DateTime DugDate { get { return m_DugDate; } }
        public int DugClassID { get { return m_DugClassID; } }
        /// <summary>
        /// 本次掘进进尺（米）
        /// </summary>
        public double DugLength { get { return m_DugLength; } }
        /// <summary>
        /// 截至本次的掘进总进尺（米）
        /// </summary>
        public double TotalLength { get { return m_TotalLength; } }

        /// <summary>
        /// 是否是该掘进面最新的一条掘进记录（其后没有记录）
        /// </summary>
        public bool IsFirstDugLog()
        {
            // Counts rows of the same DugFaceID that have a higher DugLogID. For records 5, 8 and
            // 9 of one face, only record 9 counts zero, so only it returns true. The answer is
            // read from the database on every call and is not stored.
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM " + ZipClassName.GetLayerFullName(EnumLayerName.DugLog)
                    + " WHERE DugFaceID=@DugFaceID AND DugLogID>" + m_DugLogID.ToString(), conn);
                cmd.Parameters.AddWithValue("@DugFaceID", m_DugFaceID);
                return Convert.ToInt32(cmd.ExecuteScalar()) == 0;
            }
        }
    }
}
