using System;
using System.Collections.Generic;

/// <summary>
/// 游戏的语言表: 资源更新时下载 share_data/lang/base_lang (每行 key=value, 值中 \n 表示换行, # 或 ; 开头为注释, "#{" 开头的除外),
/// GetString 按 key 取文字并代入参数 ({0} {1} ...); 表中没有的 key 直接显示 key.
/// </summary>
public static partial class Lang
{
    static Dictionary<string, string> _strings = new Dictionary<string, string>();

    public static int Count { get { return _strings.Count; } }

    /// <summary>
    /// 读入语言表 (可多次读入, 后读入的覆盖同名 key)
    /// </summary>
    public static void LoadString(string content)
    {
        if (string.IsNullOrEmpty(content))
            return;
        int count = 0;
        foreach (var raw in content.Split('\n'))
        {
            string line = raw.TrimEnd('\r');
            if (line.Length == 0 || line[0] == '#' && !line.StartsWith("#{") || line[0] == ';' || line[0] == '[')
                continue;
            int eq = line.IndexOf('=');
            if (eq <= 0)
                continue;
            string key = line.Substring(0, eq).Trim();
            string value = line.Substring(eq + 1).Replace("\\n", "\n").Replace("\\t", "\t");
            _strings[key] = value;
            count++;
        }
        Log.LogInfo("Lang.LoadString, count:{0}, total:{1}", count, _strings.Count);
    }

    public static void Clear()
    {
        _strings.Clear();
    }

    public static bool Contains(string key)
    {
        return key != null && _strings.ContainsKey(key);
    }

    public static string GetString(string key)
    {
        if (key == null)
            return "";
        string value;
        return _strings.TryGetValue(key, out value) ? value : key;
    }

    public static string GetString(string key, params object[] args)
    {
        string fmt = GetString(key);
        if (args == null || args.Length == 0)
            return fmt;
        try
        {
            return string.Format(fmt, args);
        }
        catch (FormatException)
        {
            Log.LogError("Lang.GetString, bad format, key:{0}, value:{1}", key, fmt);
            return fmt;
        }
    }

    /// <summary>
    /// 按数字 id 取的文字是混淆器藏起的字符串 (同 GamePlugins 的隐藏字符串替身): 不解码, 不查表, 返回固定的占位
    /// </summary>
    public static string GetString(int id, params object[] args)
    {
        return "<hidden>";
    }

    /// <summary>
    /// 以 prefix 开头的所有 key (如 scene_tip_1, scene_tip_2 ...), 按 key 排序
    /// </summary>
    public static List<string> FilterId(string prefix)
    {
        var list = new List<string>();
        foreach (var key in _strings.Keys)
        {
            if (key.StartsWith(prefix, StringComparison.Ordinal))
                list.Add(key);
        }
        list.Sort(StringComparer.Ordinal);
        return list;
    }
}
