/*
 * Loads one work face's name, type and start-of-work date from the work-face table by its code
 * when constructed, and exposes them read-only.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.MetadataLib
{
    /// <summary>
    /// 工作面基本信息：按工作面编码从工作面表（MineWorkFace）读取
    /// </summary>
    [Serializable]
    public partial class WorkFaceBaseInfo
    {
        protected string m_WorkFaceCode = "";
        protected string m_WorkFaceName = "";
        protected EnumWorkFaceType m_WorkFaceType = EnumWorkFaceType.UnKnown;

        public WorkFaceBaseInfo(string WorkFaceCode)
        {
            // A null code is treated as an empty string and is still queried.
            m_WorkFaceCode = WorkFaceCode ?? "";
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT FaceName,FaceType,BeginWorkDate FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MineWorkFace) + " WHERE FaceID=@FaceID", conn);
                cmd.Parameters.AddWithValue("@FaceID", m_WorkFaceCode);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // With no matching row there is no exception: the name stays empty and the
                    // type stays UnKnown.
                    if (reader.Read())
                    {
                        m_WorkFaceName = reader.IsDBNull(0) ? "" : reader.GetString(0);
                        // FaceType is read as an int and cast, so the column must hold an integer.
                        // NULL gives UnKnown.
                        m_WorkFaceType = reader.IsDBNull(1) ? EnumWorkFaceType.UnKnown : (EnumWorkFaceType)reader.GetInt32(1);
                        // A NULL start date leaves m_BeginWorkTime untouched.
                        if (!reader.IsDBNull(2)) m_BeginWorkTime = reader.GetDateTime(2);
                    }
                }
            }
        }

        public string WorkFaceCode { get { return m_WorkFaceCode; } }
        public string WorkFaceName { get { return m_WorkFaceName; } }
        public EnumWorkFaceType WorkFaceType { get { return m_WorkFaceType; } }
    }
}
