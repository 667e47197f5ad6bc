namespace SubSystems.SubSystemManager
{
    /// <summary>
    /// 平台的所有子系统：插件的文件引用此命名空间，不调用其中的类型
    /// </summary>
    public static class SubSystemCollection
    {
    }
}
