using System.Collections.Generic;
using System.Data.SqlClient;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace SubSystems.SubSystemManager
{
    /// <summary>
    /// 平台的所有子系统
    /// </summary>
    public static class SubSystemCollection
    {
        public static List<SubSystemInfo> GetAllSubSystems()
        {
            List<SubSystemInfo> list = new List<SubSystemInfo>();
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT SubSystemID,SubSystemCaption FROM "
                    + ZipClassName.GetLayerFullName(EnumLayerName.MetaSubSystemInfo) + " ORDER BY SubSystemID", conn);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        list.Add(new SubSystemInfo(reader.GetInt16(0), reader.GetString(1)));
                }
            }
            return list;
        }
    }
}
