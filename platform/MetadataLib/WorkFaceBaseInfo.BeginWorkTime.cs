using System;

namespace IXVOTEC.MSRP.MetadataLib
{
    public partial class WorkFaceBaseInfo
    {
        /// <summary>
        /// 工作面开始作业的日期（指标分析图的起点）
        /// </summary>
        protected DateTime m_BeginWorkTime;
    }
}
