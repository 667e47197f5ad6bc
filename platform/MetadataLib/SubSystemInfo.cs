/*
 * Represents one subsystem as an ID and a caption. It is built either from given values or by
 * reading the caption for the ID from the subsystem metadata table.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MetadataLib
{
    /// <summary>
    /// MSRP 平台的子系统（MetaSubSystemInfo 表的一行）
    /// </summary>
    [Serializable]
    public class SubSystemInfo
    {
        private short m_SubSystemID;
        private string m_SubSystemCaption = "";

        public SubSystemInfo(short SubSystemID, string SubSystemCaption)
        {
            m_SubSystemID = SubSystemID;
            // A null caption is stored as an empty string.
            m_SubSystemCaption = SubSystemCaption ?? "";
        }

        /// <summary>
        /// 按子系统编号从数据库读出子系统
        /// </summary>
        public SubSystemInfo(short SubSystemID)
        {
            m_SubSystemID = SubSystemID;
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT SubSystemCaption FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MetaSubSystemInfo)
                    + " WHERE SubSystemID=@SubSystemID", conn);
                cmd.Parameters.AddWithValue("@SubSystemID", SubSystemID);
                object caption = cmd.ExecuteScalar();
                // ExecuteScalar returns null when no row matches, and that becomes an
                // ArgumentException naming the ID. A row whose caption is NULL gives DBNull
                // instead, and its ToString text is empty.
                if (caption == null) throw new ArgumentException("子系统" + SubSystemID + "不存在");
                m_SubSystemCaption = caption.ToString();
            }
        }

        public short SubSystemID { get { return m_SubSystemID; } }
        public string SubSystemCaption { get { return m_SubSystemCaption; } }
    }
}
