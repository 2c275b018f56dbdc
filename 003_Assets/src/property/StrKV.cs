namespace property
{
    /// <summary>
    /// 字符串常量
    /// </summary>
    public static class StrKV
    {
        // 创角要等的数据加载状态 (PluginAppLoader 加载创角数据后设置的 "plugin_cr"), 也用作创角请求的频率限制键
        public const string A_COMMON_1 = "plugin_cr";
    }
}
