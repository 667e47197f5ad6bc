namespace WFPCommon.KJAInterfaceClass
{
    /// <summary>
    /// 监测系统接口类：插件的文件引用此命名空间，不调用其中的类型
    /// </summary>
    internal static class KJAInterfaceClass
    {
    }
}
