using System.Reflection;

/// <summary>
/// 按名字取插件: 名字是 PluginMM 的成员名, 取它的 model
/// </summary>
public class PluginManager
{
    static PluginManager _instance;

    public static PluginManager GetInstance()
    {
        if (_instance == null)
            _instance = new PluginManager();
        return _instance;
    }

    public T GetModel<T>(string plugin_name) where T : class
    {
        FieldInfo fi = typeof(PluginMM).GetField(plugin_name, BindingFlags.Public | BindingFlags.Static);
        object control = fi != null ? fi.GetValue(null) : null;
        if (control == null)
            return null;
        FieldInfo mfi = control.GetType().GetField("model", BindingFlags.Public | BindingFlags.Instance);
        return mfi != null ? mfi.GetValue(control) as T : null;
    }
}
