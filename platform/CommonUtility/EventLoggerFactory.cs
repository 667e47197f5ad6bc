namespace IXVOTEC.MSRP.CommonUtility
{
    /// <summary>
    /// 公用工具库中的事件日志工厂：与 ZipName 的是同一个（CurFactory 取同一个日志）
    /// </summary>
    public class EventLoggerFactory : IXVOTEC.MSRP.ZipName.EventLoggerFactory
    {
    }
}
