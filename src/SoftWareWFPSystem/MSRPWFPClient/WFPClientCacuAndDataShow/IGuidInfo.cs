using System;
using System.Windows.Forms;
using IXVOTEC.MSRP.MetadataLib;
namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 指标类型信息接口
    /// </summary>
    internal interface IGuiDugInfo
    {
        /// <summary>
        /// 巷道对应的工作面的类型
        /// </summary>
        EnumWorkFaceType ProRelationWKFaceType { get; }
        /// <summary>
        /// 掘进巷道预计掘进长度
        /// </summary>
        double TotalLength { get; }
        /// <summary>
        /// 掘进巷道预计掘进开始时间
        /// </summary>
        DateTime ProDugStartTime { get; }
        /// <summary>
        /// 掘进巷道预计掘进终止时间
        /// </summary>
        DateTime ProDugEndTime { get; }
        /// <summary>
        /// 已掘巷道长度
        /// </summary>
        double DugLength { get; }
    }
}
