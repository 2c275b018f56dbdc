/// <summary>
/// 插件名: PluginMM 中插件成员的名字 (PluginManager.GetModel 按名字取)
/// </summary>
public static class MMConst
{
    public const string OTHER_ROLE_PLUGIN = "other_role";
}
