/*
 * Checks whether a sensor code is registered for a work face by counting the rows in the sensor
 * layer table that have both that code and that face ID.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MetadataLib
{
    /// <summary>
    /// 监测系统传感器（传感器图层表 KJAPartNodeClassName：CODE, Name, TYPE, FaceID 所属工作面）
    /// </summary>
    public static class SensorBaseInfo
    {
        /// <summary>
        /// 传感器是否属于该工作面
        /// </summary>
        public static bool IsSensorRelateWorkFace(WorkFaceBaseInfo WorkFace, string SensorCode)
        {
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM " + ZipClassName.GetLayerFullName(EnumLayerName.KJAPartNodeClassName)
                    + " WHERE CODE=@Code AND FaceID=@FaceID", conn);
                // A null sensor code is searched for as an empty string. WorkFace itself must not
                // be null, because its code is read directly.
                cmd.Parameters.AddWithValue("@Code", SensorCode ?? "");
                cmd.Parameters.AddWithValue("@FaceID", WorkFace.WorkFaceCode);
                // Any match counts, so duplicate rows for the same sensor still give true.
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }
    }
}
