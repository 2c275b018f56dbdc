/// <summary>
/// 全局常量
/// </summary>
public static class Global
{
    // 选角要等的数据加载状态 (PluginAppLoader 加载选角数据后设置的 "plugin_sl")
    public const string data_dir = "plugin_sl";

    // 引导用到的控件名: 原名只在隐藏串里, 这里为空
    public const string NAME_LIANZHAN_0X_01_BUTTON = "";
    public const string NAME_GUIDE_XIANQIANG = "";
}
