/*
 * Reads a work face's interior status, its stage in the prewarning cycle, from the coal face table
 * or the dig face table. The abstract base runs the one query. Each subclass only supplies the
 * table and its key column, CoalFaceID or DugFaceID, and the status is fixed once the object is
 * constructed.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 工作面在一个预警循环中的内部状态（采煤面表、掘进面表的 InteriorStatus 列）
    /// </summary>
    public enum EnumWorkFaceInteriorStatus
    {
        HasDesigned = 1,
        HasSchematized = 2,
        HasDrillConsuction = 3,
        DrillCreated = 4,
        KeyIndexHasBuild = 5,
        WarningHasBuild = 6,
        DrillHasCreated = 7,
        IndexAreadlyed = 8,
        IsPredicted = 9,
        /// <summary>
        /// This value is kept when the face has no row or a null status; it lies well outside the
        /// real stages 1 to 9.
        /// </summary>
        UnKnown = 10000
    }

    /// <summary>
    /// 工作面状态：从工作面所在的表读出内部状态
    /// </summary>
    [Serializable]
    public abstract class WorkFaceStatusInfo
    {
        private WorkFaceBaseInfo m_WorkFaceBaseInfo;
        private EnumWorkFaceInteriorStatus m_WorkFaceInteriorStatus = EnumWorkFaceInteriorStatus.UnKnown;

        protected WorkFaceStatusInfo(WorkFaceBaseInfo CurWorkFaceInfo, EnumLayerName FaceTable, string FaceIDColumn)
        {
            m_WorkFaceBaseInfo = CurWorkFaceInfo;
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT InteriorStatus FROM " + ZipClassName.GetLayerFullName(FaceTable)
                    + " WHERE " + FaceIDColumn + "=@FaceID", conn);
                cmd.Parameters.AddWithValue("@FaceID", CurWorkFaceInfo.WorkFaceCode);
                object value = cmd.ExecuteScalar();
                if (value != null && value != DBNull.Value)
                    m_WorkFaceInteriorStatus = (EnumWorkFaceInteriorStatus)Convert.ToInt32(value);
            }
        }

        public WorkFaceBaseInfo WorkFaceBaseInfo { get { return m_WorkFaceBaseInfo; } }
        public EnumWorkFaceInteriorStatus WorkFaceInteriorStatus { get { return m_WorkFaceInteriorStatus; } }
    }

    /// <summary>
    /// 采煤工作面状态（ep_CoalFace）
    /// </summary>
    [Serializable]
    public class CoalFaceStatusInfo : WorkFaceStatusInfo
    {
        public CoalFaceStatusInfo(WorkFaceBaseInfo CurWorkFaceInfo)
            : base(CurWorkFaceInfo, EnumLayerName.ep_CoalFace, "CoalFaceID")
        {
        }
    }

    /// <summary>
    /// 掘进工作面状态（ep_DugFace）
    /// </summary>
    [Serializable]
    public class DugFaceStatusInfo : WorkFaceStatusInfo
    {
        public DugFaceStatusInfo(WorkFaceBaseInfo CurWorkFaceInfo)
            : base(CurWorkFaceInfo, EnumLayerName.ep_DugFace, "DugFaceID")
        {
        }
    }
}
