using System.Collections.Generic;

// 读取文字字典 (ini/url 参数解出的), 缺少的键或解析失败时返回默认值
public static class StringDictUtils
{
    public static string GetString(Dictionary<string, string> dict, string key, string def = null)
    {
        string v;
        if (dict != null && key != null && dict.TryGetValue(key, out v))
            return v;
        return def;
    }

    public static int GetInt(Dictionary<string, string> dict, string key, int def = 0)
    {
        string v = GetString(dict, key);
        return v == null ? def : ConvertUtils.ToInt(v, def);
    }

    public static long GetLong(Dictionary<string, string> dict, string key, long def = 0)
    {
        string v = GetString(dict, key);
        return v == null ? def : ConvertUtils.ToLong(v, def);
    }

    public static ulong GetULong(Dictionary<string, string> dict, string key, ulong def = 0)
    {
        ulong ret;
        string v = GetString(dict, key);
        return v != null && ulong.TryParse(v.Trim(), out ret) ? ret : def;
    }

    public static float GetFloat(Dictionary<string, string> dict, string key, float def = 0f)
    {
        string v = GetString(dict, key);
        return v == null ? def : ConvertUtils.ToFloat(v, def);
    }
}
