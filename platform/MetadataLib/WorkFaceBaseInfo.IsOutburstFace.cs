/*
 * Reads a work face's outburst flag straight from the work face table on every get, opening a new
 * connection each time.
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
        /// 是否为突出危险工作面（工作面表 IsOutburst 列）：录入突出预测表单后只对突出工作面申请预警
        /// </summary>
        public bool IsOutburstFace
        {
            get
            {
                using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
                {
                    conn.Open();
                    SqlCommand cmd = new SqlCommand("SELECT IsOutburst FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MineWorkFace) + " WHERE FaceID=@FaceID", conn);
                    cmd.Parameters.AddWithValue("@FaceID", m_WorkFaceCode);
                    object value = cmd.ExecuteScalar();
                    // A missing row or a NULL column gives false; otherwise the first row's value
                    // goes through Convert.ToBoolean, so a bit 1 or any nonzero number gives true.
                    return value != null && value != DBNull.Value && Convert.ToBoolean(value);
                }
            }
        }
    }
}
