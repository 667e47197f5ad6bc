/*
 * Defines the grade enums for status, trend and gas explosion prewarnings, their Chinese
 * descriptions, and the result objects built from the prewarning master table. WFSirenResultInfo
 * reads one status row by its PreMasterID. WFForecastResultInfo starts from the same PreMasterID
 * and finds the trend row that shares its SerialNum. GasExplodeForecastResultInfo is built from
 * values the caller already holds and does not touch the database.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 状态预警的综合等级（预警结果主表 PreSynGrade 列）
    /// </summary>
    public enum EnumSirenSynGrade
    {
        SynSafe = 0,
        SynThreaten = 1,
        SynUneasy = 2,
        SynDanger = 3,
        SynEmergency = 4
    }

    /// <summary>
    /// 趋势预警的综合等级（预警结果主表 PreSynGrade 列）
    /// </summary>
    public enum EnumForecastSynGrade
    {
        SynGreen = 0,
        SynYellow = 1,
        SynRed = 2
    }

    /// <summary>
    /// 瓦斯爆炸预警等级（TWfpGaWarning 表 WarningGrade 列）
    /// </summary>
    public enum EnumExplosionSynGrade
    {
        Normal = 0,
        GreenWarning = 1,
        YellowWarning = 2,
        RedWarning = 3
    }

    /// <summary>
    /// 预警结果的文字描述
    /// </summary>
    public static class WFPDataType
    {
        public static string GetSirenGradeDescript(EnumSirenSynGrade SynGrade)
        {
            // Anything other than the four named grades, including SynSafe and out-of-range
            // values, gets the safe text.
            switch (SynGrade)
            {
                case EnumSirenSynGrade.SynThreaten: return "威胁";
                case EnumSirenSynGrade.SynUneasy: return "危险";
                case EnumSirenSynGrade.SynDanger: return "危机";
                case EnumSirenSynGrade.SynEmergency: return "灾变";
                default: return "安全";
            }
        }

        public static string GetForecastGradeDescript(EnumForecastSynGrade SynGrade)
        {
            // SynYellow maps to the orange text, matching EnumGradeColor.Orange at the same value
            // 1; unknown values fall through to green.
            switch (SynGrade)
            {
                case EnumForecastSynGrade.SynRed: return "红色警报";
                case EnumForecastSynGrade.SynYellow: return "橙色警报";
                default: return "绿色警报";
            }
        }
    }

    /// <summary>
    /// 状态预警结果：预警结果主表（MineWorkPreMasterResult）中的一行
    /// </summary>
    [Serializable]
    public class WFSirenResultInfo
    {
        private int m_PreMasterID;
        private WorkFaceBaseInfo m_CurWorkFaceInfo = null;
        private EnumSirenSynGrade m_SynGrade = EnumSirenSynGrade.SynSafe;
        /// <summary>
        /// CErrorDate stays as the time when PreDate is DBNull, so callers can compare against it
        /// to spot a missing date.
        /// </summary>
        private DateTime m_SirenTime = DatabaseUtil.CErrorDate;
        /// <summary>
        /// -1 marks a missing WorkLogID or SerialNum.
        /// </summary>
        private int m_LatestWorkLogID = -1;
        private int m_SerialNumber = -1;

        public WFSirenResultInfo(int PreMasterID)
        {
            m_PreMasterID = PreMasterID;
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                // The columns are read with GetString, GetInt32 and GetDateTime, so they must hold
                // exactly those types, not merely convertible ones.
                SqlCommand cmd = new SqlCommand("SELECT FaceID,PreSynGrade,PreDate,WorkLogID,SerialNum FROM "
                    + ZipClassName.GetLayerFullName(EnumLayerName.MineWorkPreMasterResult) + " WHERE PreMasterID=@PreMasterID", conn);
                cmd.Parameters.AddWithValue("@PreMasterID", PreMasterID);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // A missing master row is an error; a row whose optional columns are DBNull
                    // keeps the defaults above.
                    if (!reader.Read()) throw new ArgumentException("预警结果" + PreMasterID + "不存在");
                    m_CurWorkFaceInfo = new WorkFaceBaseInfo(reader.GetString(0));
                    if (!reader.IsDBNull(1)) m_SynGrade = (EnumSirenSynGrade)reader.GetInt32(1);
                    if (!reader.IsDBNull(2)) m_SirenTime = reader.GetDateTime(2);
                    if (!reader.IsDBNull(3)) m_LatestWorkLogID = reader.GetInt32(3);
                    if (!reader.IsDBNull(4)) m_SerialNumber = reader.GetInt32(4);
                }
            }
        }

        public int PreMasterID { get { return m_PreMasterID; } }
        public WorkFaceBaseInfo CurWorkFaceInfo { get { return m_CurWorkFaceInfo; } }
        public EnumSirenSynGrade SynGrade { get { return m_SynGrade; } }
        public DateTime SirenTime { get { return m_SirenTime; } }
        public int LatestWorkLogID { get { return m_LatestWorkLogID; } }
        public int SerialNumber { get { return m_SerialNumber; } }
    }

    /// <summary>
    /// 趋势预警结果：与状态预警同一预警序号（SerialNum）的趋势预警主表记录
    /// </summary>
    [Serializable]
    public class WFForecastResultInfo
    {
        private WorkFaceBaseInfo m_CurWorkFaceInfo = null;
        private EnumForecastSynGrade m_SynGrade = EnumForecastSynGrade.SynGreen;

        /// <param name="PreMasterID">状态预警结果的编号</param>
        public WFForecastResultInfo(int PreMasterID)
        {
            // The table name is resolved once and used for both sides of the self-join.
            string table = ZipClassName.GetLayerFullName(EnumLayerName.MineWorkPreMasterResult);
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                // A is the given status row, and B is any row with the same SerialNum that is
                // marked as a trend result (PreUseType 1). For example, PreMasterID 10 with
                // SerialNum 5 finds the row with SerialNum 5 and PreUseType 1, and that row
                // supplies the face and grade.
                SqlCommand cmd = new SqlCommand("SELECT B.FaceID,B.PreSynGrade FROM " + table + " A," + table
                    + " B WHERE A.PreMasterID=@PreMasterID AND B.SerialNum=A.SerialNum AND B.PreUseType=" + (int)EnumPrewarnUseType.Q1PreliminaryResult, conn);
                cmd.Parameters.AddWithValue("@PreMasterID", PreMasterID);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    // Only the first matching row is used. With no match, CurWorkFaceInfo stays
                    // null and the grade stays SynGreen, so callers must check the face for null.
                    if (!reader.Read()) return;
                    m_CurWorkFaceInfo = new WorkFaceBaseInfo(reader.GetString(0));
                    // The cast keeps whatever integer is stored, even one outside 0 to 2.
                    if (!reader.IsDBNull(1)) m_SynGrade = (EnumForecastSynGrade)reader.GetInt32(1);
                }
            }
        }

        public WorkFaceBaseInfo CurWorkFaceInfo { get { return m_CurWorkFaceInfo; } }
        public EnumForecastSynGrade SynGrade { get { return m_SynGrade; } }
    }

    /// <summary>
    /// 工作面瓦斯爆炸预警结果（TWfpGaWarning 表的一行）
    /// </summary>
    [Serializable]
    public class GasExplodeForecastResultInfo
    {
        private WorkFaceBaseInfo m_WorkFaceBaseInfo;
        private EnumExplosionSynGrade m_ExplosionSynGrade;
        private string m_ExplosionSynDescription;
        private DateTime m_ExplosionSynTime;

        public GasExplodeForecastResultInfo(WorkFaceBaseInfo CurWorkFaceInfo, EnumExplosionSynGrade SynGrade, string Description, DateTime SynTime)
        {
            m_WorkFaceBaseInfo = CurWorkFaceInfo;
            m_ExplosionSynGrade = SynGrade;
            // A null description is stored as an empty string, so the property never returns null.
            m_ExplosionSynDescription = Description ?? "";
            m_ExplosionSynTime = SynTime;
        }

        public WorkFaceBaseInfo WorkFaceBaseInfo { get { return m_WorkFaceBaseInfo; } }
        public EnumExplosionSynGrade ExplosionSynGrade { get { return m_ExplosionSynGrade; } }
        public string ExplosionSynDescription { get { return m_ExplosionSynDescription; } }
        public DateTime ExplosionSynTime { get { return m_ExplosionSynTime; } }
    }
}
