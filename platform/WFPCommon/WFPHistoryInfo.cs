/*
 * Declares the step, grade, use and task enums used by prewarning, and loads three kinds of
 * records from the database. It reads one result detail row, plus the extra prewarning columns of
 * a dig log or a coal log on top of their base records. Each constructor opens its own connection,
 * runs one query keyed by the ID it was given, and copies the columns into read-only fields.
 * WFPResultDetailInfo.ToInt is the shared converter that maps null or DBNull to a default the
 * caller chooses, and the dig log class reuses it.
 */
using System;
using System.Data.SqlClient;
using IXVOTEC.MSRP.MetadataLib;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.ZipName;

namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 预警步骤（预警结果主表 PreStepType 列）
    /// </summary>
    public enum EnumWFPStepType
    {
        Forecast = 0,
        Check = 1
    }

    /// <summary>
    /// 状态预警等级（与 EnumSirenSynGrade 同值）
    /// </summary>
    public enum EnumSirenGrade
    {
        /// <summary>
        /// Values match EnumSirenSynGrade one to one (0 to 4), so casting between the two keeps the
        /// level.
        /// </summary>
        Safe = 0,
        Upset = 1,
        Critical = 2,
        Crisis = 3,
        Disaster = 4
    }

    /// <summary>
    /// 趋势预警的警报颜色（与 EnumForecastSynGrade 同值）
    /// </summary>
    public enum EnumGradeColor
    {
        Green = 0,
        Orange = 1,
        Red = 2
    }

    /// <summary>
    /// 预警结果主表中一行的用途（PreUseType 列）：同一预警序号下，0 为状态预警结果，1 为趋势预警结果
    /// </summary>
    public enum EnumPrewarnUseType
    {
        /// <summary>
        /// Both rows of one prewarning share a SerialNum, which WFForecastResultInfo joins on to go
        /// from the status row to the trend row.
        /// </summary>
        Q0PredictResult = 0,
        Q1PreliminaryResult = 1
    }

    /// <summary>
    /// 掘进日志的主要作业工序（掘进记录表 DugTaskType 列）
    /// </summary>
    public enum EnumDugTaskType
    {
        Empty = 0,
        Dig = 1,
        AnchorWork = 2,
        Blast = 3
    }

    /// <summary>
    /// 预警结果明细：预警结果明细表（MineWorkPreDetailResult）的一行，一个指标在工作面、钻孔或孔深上的值与等级
    /// </summary>
    public class WFPResultDetailInfo
    {
        private int m_PreDetailID;
        private int m_PreMasterID;
        private int m_GuiID;
        private double m_GuiSrcValue;
        private double m_GuiDestValue;
        private EnumSirenSynGrade m_SirenSynGrade = EnumSirenSynGrade.SynSafe;
        private EnumGuiDimensionType m_DetailType = EnumGuiDimensionType.FaceGui;
        /// <summary>
        /// -1 marks a value on the work face rather than on a bore; the constructor keeps -1 when
        /// BoreID is DBNull.
        /// </summary>
        private int m_BoreID = -1;
        private double m_Depth;

        public WFPResultDetailInfo(int PreDetailID)
        {
            m_PreDetailID = PreDetailID;
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT PreMasterID,GuiID,GuiSrcValue,GuiDestValue,SirenSynGrade,DetailType,BoreID,Depth FROM "
                    + ZipClassName.GetLayerFullName(EnumLayerName.MineWorkPreDetailResult) + " WHERE PreDetailID=@PreDetailID", conn);
                cmd.Parameters.AddWithValue("@PreDetailID", PreDetailID);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    // A missing detail row is an error here, unlike the log classes below, which
                    // fall back to defaults.
                    if (!rd.Read()) throw new ArgumentException("预警结果明细" + PreDetailID + "不存在");
                    m_PreMasterID = ToInt(rd[0], 0);
                    m_GuiID = ToInt(rd[1], 0);
                    // Source and processed values become 0 when DBNull, so a null reading cannot
                    // be told from a real 0.
                    m_GuiSrcValue = rd.IsDBNull(2) ? 0 : Convert.ToDouble(rd[2]);
                    m_GuiDestValue = rd.IsDBNull(3) ? 0 : Convert.ToDouble(rd[3]);
                    // The raw integer is cast as stored, so a grade outside EnumSirenSynGrade is
                    // kept as an undefined value; DBNull becomes SynSafe (0).
                    m_SirenSynGrade = (EnumSirenSynGrade)ToInt(rd[4], 0);
                    m_DetailType = (EnumGuiDimensionType)ToInt(rd[5], (int)EnumGuiDimensionType.FaceGui);
                    m_BoreID = ToInt(rd[6], -1);
                    m_Depth = rd.IsDBNull(7) ? 0 : Convert.ToDouble(rd[7]);
                }
            }
        }

        /// <summary>
        /// Returns NullValue for null (no row from ExecuteScalar) or DBNull, otherwise
        /// Convert.ToInt32, which throws on non-numeric values; for example ToInt(DBNull.Value, -1)
        /// is -1 and ToInt(3L, 0) is 3.
        /// </summary>
        internal static int ToInt(object Value, int NullValue)
        {
            return Value is DBNull || Value == null ? NullValue : Convert.ToInt32(Value);
        }

        public int PreDetailID { get { return m_PreDetailID; } }
        public int PreMasterID { get { return m_PreMasterID; } }
        public int GuiID { get { return m_GuiID; } }
        /// <summary>指标原始值</summary>
        public double GuiSrcValue { get { return m_GuiSrcValue; } }
        /// <summary>指标处理值（定性指标为量化值）</summary>
        public double GuiDestValue { get { return m_GuiDestValue; } }
        public EnumSirenSynGrade SirenSynGrade { get { return m_SirenSynGrade; } }
        /// <summary>工作面、钻孔或孔深上的值</summary>
        public EnumGuiDimensionType DetailType { get { return m_DetailType; } }
        /// <summary>钻孔ID，工作面上的值为 -1</summary>
        public int BoreID { get { return m_BoreID; } }
        /// <summary>孔深（米）</summary>
        public double Depth { get { return m_Depth; } }
    }

    /// <summary>
    /// 预警用的掘进日志：掘进记录加上主要作业工序
    /// </summary>
    public class WFPDugLogInfo : DugLogBaseInfo
    {
        private EnumDugTaskType m_DugTaskType = EnumDugTaskType.Empty;

        /// <summary>
        /// The base constructor runs first; this one then adds a separate query for the task type.
        /// </summary>
        public WFPDugLogInfo(int DugLogID)
            : base(DugLogID)
        {
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT DugTaskType FROM " + ZipClassName.GetLayerFullName(EnumLayerName.DugLog)
                    + " WHERE DugLogID=" + DugLogID.ToString(), conn);
                // ExecuteScalar returns null when the log ID has no row, so a missing row and a
                // null DugTaskType both give Empty.
                m_DugTaskType = (EnumDugTaskType)WFPResultDetailInfo.ToInt(cmd.ExecuteScalar(), 0);
            }
        }

        public EnumDugTaskType DugTaskType { get { return m_DugTaskType; } }
    }

    /// <summary>
    /// 预警用的采煤日志：采煤记录加上机巷、风巷的无效进尺
    /// </summary>
    public class WFPCoalLogInfo : CoalLogBaseInfo
    {
        private double m_MTunLengthNo;
        private double m_WTunLengthNo;

        public WFPCoalLogInfo(int CoalLogID)
            : base(CoalLogID)
        {
            using (SqlConnection conn = new SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand("SELECT MTunLengthNo,WTunLengthNo FROM " + ZipClassName.GetLayerFullName(EnumLayerName.CoalLog)
                    + " WHERE CoalLogID=" + CoalLogID.ToString(), conn);
                using (SqlDataReader rd = cmd.ExecuteReader())
                {
                    // With no matching row the constructor returns quietly and both lengths stay
                    // 0, so a missing row looks like zero invalid advance.
                    if (!rd.Read()) return;
                    m_MTunLengthNo = rd.IsDBNull(0) ? 0 : Convert.ToDouble(rd[0]);
                    m_WTunLengthNo = rd.IsDBNull(1) ? 0 : Convert.ToDouble(rd[1]);
                }
            }
        }

        /// <summary>机巷无效进尺</summary>
        public double MTunLengthNo { get { return m_MTunLengthNo; } }
        /// <summary>风巷无效进尺</summary>
        public double WTunLengthNo { get { return m_WTunLengthNo; } }
    }
}
