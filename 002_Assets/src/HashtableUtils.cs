using System;
using System.Collections;
using System.Collections.Generic;

// 读取 JSON 解出的 Hashtable: 缺少的键或类型不符时返回默认值
public static class HashtableUtils
{
    public static bool IsEmpty(Hashtable ht)
    {
        return ht == null || ht.Count == 0;
    }

    // JSON 的键总是文字: 按数字键 (如 PackScene.Lack) 读取时也找同名的文字键
    static object Get(Hashtable ht, object key)
    {
        if (ht == null) return null;
        object o = ht[key];
        if (o == null && !(key is string)) o = ht[key.ToString()];
        return o;
    }

    public static int GetInt(Hashtable ht, object key, int def = 0)
    {
        object o = Get(ht, key);
        return o == null ? def : ConvertUtils.ToInt(o, def);
    }

    public static long GetLong(Hashtable ht, object key, long def = 0)
    {
        object o = Get(ht, key);
        return o == null ? def : ConvertUtils.ToLong(o, def);
    }

    public static float GetFloat(Hashtable ht, object key, float def = 0f)
    {
        object o = Get(ht, key);
        return o == null ? def : ConvertUtils.ToFloat(o, def);
    }

    public static double GetDouble(Hashtable ht, string key, double def = 0)
    {
        object o = ht != null ? ht[key] : null;
        if (o == null) return def;
        try { return Convert.ToDouble(o, System.Globalization.CultureInfo.InvariantCulture); }
        catch (Exception) { return def; }
    }

    public static string GetString(Hashtable ht, string key, string def = null)
    {
        object o = ht != null ? ht[key] : null;
        return o == null ? def : o.ToString();
    }

    public static ArrayList GetArrayList(Hashtable ht, string key)
    {
        return ht != null ? ht[key] as ArrayList : null;
    }

    // 按键排序的条目 (cmp 为空时按键的数值/文字排序)
    public static List<DictionaryEntry> SortedItems(Hashtable ht, Comparison<DictionaryEntry> cmp = null)
    {
        List<DictionaryEntry> list = GetDEList(ht);
        list.Sort(cmp ?? CompareKey);
        return list;
    }

    public static List<DictionaryEntry> GetDEList(Hashtable ht)
    {
        var list = new List<DictionaryEntry>();
        if (ht != null)
        {
            foreach (DictionaryEntry de in ht)
                list.Add(de);
        }
        return list;
    }

    static int CompareKey(DictionaryEntry a, DictionaryEntry b)
    {
        string ka = a.Key.ToString(), kb = b.Key.ToString();
        long na, nb;
        if (long.TryParse(ka, out na) && long.TryParse(kb, out nb))
            return na.CompareTo(nb);
        return string.CompareOrdinal(ka, kb);
    }

    // 把 other 的数值加到 ht 中 (属性累加)
    public static void AddOther(Hashtable ht, Hashtable other)
    {
        if (ht == null || other == null) return;
        foreach (DictionaryEntry de in other)
        {
            double v = ConvertUtils.ToDouble(de.Value);
            if (ht.ContainsKey(de.Key))
                v += ConvertUtils.ToDouble(ht[de.Key]);
            ht[de.Key] = IsInteger(de.Value) && IsInteger(ht[de.Key]) ? (object)(long)v : v;
        }
    }

    static bool IsInteger(object o)
    {
        return o == null || o is int || o is long || o is short || o is byte;
    }

    // 复制键, 值都设为 value
    public static Hashtable CopyHtForFixValue(Hashtable ht, object value)
    {
        var ret = new Hashtable();
        if (ht != null)
        {
            foreach (DictionaryEntry de in ht)
                ret[de.Key] = value;
        }
        return ret;
    }
}
