using System;

namespace IXVOTEC.MSRP.WFPCommon
{
    /// <summary>
    /// 预警系统公用常量
    /// </summary>
    public static partial class DatabaseUtil
    {
        /// <summary>
        /// 无效日期
        /// </summary>
        public static readonly DateTime CErrorDate = new DateTime(1900, 1, 1);
        /// <summary>
        /// 工作面预警服务对象名（配置文件 ServerObject 的 name）
        /// </summary>
        public const string CWFPServerObjectName = "WFPServerObject";
        /// <summary>
        /// 监测监控数据服务对象名
        /// </summary>
        public const string CKJAServerObjectName = "KJAServerObject";
    }
}
