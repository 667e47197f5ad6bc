using System;
using System.Text;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.KJASystemInfo
{
    /// <summary>
    /// 监测系统（KJA）数据库的连接信息
    /// </summary>
    public static class MSRPKJAConnInfo
    {
        /// <summary>
        /// 监测系统数据库连接串：配置文件的 KJAConnString 项
        /// </summary>
        public static string KJAConnString
        {
            get { return MSRPBaseConfig.Instance.GetSetting("KJAConnString"); }
        }
    }

    /// <summary>
    /// 监测系统数据库的表
    /// </summary>
    public enum EnumTableName
    {
        //监测主机配置（SampleInterv：采样间隔，毫秒）
        HostConfig,
        //传感器类型（SensorType, SensorTypeChName）
        tbl_Sensor_Type,
        //传感器（SensorCode, MineCode, UpperLimit：报警上限）
        tbl_Sensor,
        //一个传感器的采样值表：历史值、实时值与统计值都从这张表读取
        KJA_CONFIG_DATA,
        KJ_TCGRealValueTableName,
        KJASensorData
    }

    /// <summary>
    /// 监测系统数据库的表名
    /// </summary>
    public static class KJAZipClassName
    {
        /// <summary>
        /// 公用表的表名：就是枚举名
        /// </summary>
        public static string GetFullTableName(EnumTableName TableName)
        {
            return TableName.ToString();
        }

        /// <summary>
        /// 一个传感器的采样值表名：KJ_矿井编码_传感器编码，
        /// 编码中字母、数字以外的字符换成下划线（如矿井 M01 的传感器 001A01 为 KJ_M01_001A01）。
        /// 每个传感器一张表（DataValue, RecTime, Perp, SensorCode, KvValue），实时、历史与统计查询都读它。
        /// </summary>
        public static string GetShortTableName(EnumTableName TableName, string MineCode, string GroupCode, string SensorCode)
        {
            return "KJ_" + ToNamePart(MineCode) + "_" + ToNamePart(SensorCode);
        }

        private static string ToNamePart(string Code)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in Code ?? "")
                sb.Append(char.IsLetterOrDigit(c) && c < 128 ? c : '_');
            return sb.ToString();
        }
    }
}
