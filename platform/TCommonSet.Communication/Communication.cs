namespace TCommonSet.Communication
{
    /// <summary>
    /// 通讯类：插件的文件引用此命名空间，不调用其中的类型
    /// </summary>
    internal static class Communication
    {
    }
}
