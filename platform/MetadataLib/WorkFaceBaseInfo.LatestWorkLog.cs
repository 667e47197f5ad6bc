/*
 * Finds a work face's newest work log ID by taking the largest log ID from the coal-mining desk
 * table or the excavation desk table, chosen by face type.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MetadataLib
{
    public partial class WorkFaceBaseInfo
    {
        /// <summary>
        /// 工作面最近一次作业（掘进或采煤）日志ID；还没有作业日志时为 -1
        /// </summary>
        public int GetLatestWorkLogID()
        {
            string sql;
            // Only CoalFace and its aliases (value 2) use the coal desk; every other type, UnKnown
            // included, queries the excavation desk.
            if (m_WorkFaceType == EnumWorkFaceType.CoalFace)
                sql = "SELECT MAX(CoalLogID) FROM " + ZipClassName.GetLayerFullName(EnumLayerName.CHT_COALDESK) + " WHERE CoalFaceID=@FaceID";
            else
                sql = "SELECT MAX(DugLogID) FROM " + ZipClassName.GetLayerFullName(EnumLayerName.CHT_DIGDESK) + " WHERE DugFaceID=@FaceID";
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("@FaceID", m_WorkFaceCode);
                object value = cmd.ExecuteScalar();
                // MAX over no rows yields NULL, which ADO.NET returns as DBNull, so a face without
                // any log gives -1.
                return value == null || value == DBNull.Value ? -1 : Convert.ToInt32(value);
            }
        }
    }
}
