/*
 * Wraps a work face record with the integer TeamID read from the work face table, for dig faces
 * and coal faces alike. Each constructor runs the base constructor first and then ReadFaceInt,
 * which opens its own connection on every call. So each object costs one extra query when it is
 * built, and its team ID does not change afterwards.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 掘进工作面信息：工作面表的一行及其掘进队
    /// </summary>
    public class WFPDugFaceInfo : WorkFaceBaseInfo
    {
        private int m_DugTeamID;

        public WFPDugFaceInfo(string WorkFaceCode) : base(WorkFaceCode)
        {
            m_DugTeamID = WFPFaceInfoUtil.ReadFaceInt(WorkFaceCode, "TeamID");
        }

        public int DugTeamID { get { return m_DugTeamID; } }
    }

    /// <summary>
    /// 采煤工作面信息：工作面表的一行及其采煤队
    /// </summary>
    public class WFPCoalFaceInfo : WorkFaceBaseInfo
    {
        private int m_CoalTeamID;

        public WFPCoalFaceInfo(string WorkFaceCode) : base(WorkFaceCode)
        {
            m_CoalTeamID = WFPFaceInfoUtil.ReadFaceInt(WorkFaceCode, "TeamID");
        }

        public int CoalTeamID { get { return m_CoalTeamID; } }
    }

    internal static class WFPFaceInfoUtil
    {
        /// <summary>
        /// 工作面表中一个整数列的值（为空或没有该工作面时为0）
        /// </summary>
        internal static int ReadFaceInt(string WorkFaceCode, string Column)
        {
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT " + Column + " FROM " + ZipClassName.GetLayerFullName(EnumLayerName.MineWorkFace) + " WHERE FaceID=@FaceID", conn);
                cmd.Parameters.AddWithValue("@FaceID", WorkFaceCode ?? "");
                object value = cmd.ExecuteScalar();
                // A missing face (ExecuteScalar gives null) and a null column (DBNull) both come
                // back as 0, so callers cannot tell them apart from a stored team ID of 0.
                return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
            }
        }

    }
}
