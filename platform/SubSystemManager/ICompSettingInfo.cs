namespace IXVOTEC.MSRP.SubSystemManager
{
    /// <summary>
    /// 组件的用户设置
    /// </summary>
    public interface ICompSettingInfo
    {
        /// <summary>
        /// 设置是否有改动、需要保存
        /// </summary>
        bool IsUpdate { get; set; }
    }
}
