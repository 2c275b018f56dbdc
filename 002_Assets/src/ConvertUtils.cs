using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

// 类型转换: JSON 的 Hashtable <-> 数据类, 数值的宽松转换, 同名字段复制
public static class ConvertUtils
{
    const BindingFlags FIELD_FLAGS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    public static int ToInt(object o, int def = 0)
    {
        if (o == null) return def;
        if (o is int) return (int)o;
        if (o is bool) return (bool)o ? 1 : 0;
        if (o is string)
        {
            string s = ((string)o).Trim();
            int i;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return (int)d;
            return def;
        }
        try { return (int)Convert.ToDouble(o, CultureInfo.InvariantCulture); }
        catch (Exception) { return def; }
    }

    public static long ToLong(object o, long def = 0)
    {
        if (o == null) return def;
        if (o is long) return (long)o;
        if (o is string)
        {
            string s = ((string)o).Trim();
            long l;
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return l;
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return (long)d;
            return def;
        }
        try { return (long)Convert.ToDouble(o, CultureInfo.InvariantCulture); }
        catch (Exception) { return def; }
    }

    public static float ToFloat(object o, float def = 0f)
    {
        if (o == null) return def;
        if (o is string)
        {
            float f;
            return float.TryParse(((string)o).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : def;
        }
        try { return (float)Convert.ToDouble(o, CultureInfo.InvariantCulture); }
        catch (Exception) { return def; }
    }

    public static double ToDouble(object o)
    {
        if (o == null) return 0;
        if (o is string)
        {
            double d;
            return double.TryParse(((string)o).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }
        try { return Convert.ToDouble(o, CultureInfo.InvariantCulture); }
        catch (Exception) { return 0; }
    }

    // 把一个值转成 type: 数值/文字/枚举/ArrayList -> List/数组, Hashtable -> 数据类
    public static object ChangeType(object value, Type type)
    {
        if (value == null)
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        if (type.IsInstanceOfType(value))
            return value;
        if (type == typeof(string))
            return value.ToString();
        if (type.IsEnum)
        {
            if (value is string) return Enum.Parse(type, (string)value, true);
            return Enum.ToObject(type, ToLong(value));
        }
        if (type == typeof(bool))
        {
            if (value is string) { string s = (string)value; return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase); }
            return ToDouble(value) != 0;
        }
        if (type.IsPrimitive || type == typeof(decimal))
        {
            if (value is string && string.IsNullOrEmpty((string)value))
                return Activator.CreateInstance(type);
            if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                return Convert.ChangeType(ToDouble(value), type, CultureInfo.InvariantCulture);
            return Convert.ChangeType(ToLong(value), type, CultureInfo.InvariantCulture);
        }
        ArrayList arr = value as ArrayList;
        if (arr != null)
        {
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                Array a = Array.CreateInstance(et, arr.Count);
                for (int i = 0; i < arr.Count; i++) a.SetValue(ChangeType(arr[i], et), i);
                return a;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object o in arr) list.Add(ChangeType(o, et));
                return list;
            }
        }
        Hashtable ht = value as Hashtable;
        if (ht != null && !type.IsPrimitive)
            return ChangeType4Hashtable(ht, type);
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    // 用 Hashtable 填一个新的 T: 键对应同名字段或属性
    public static T ChangeType4Hashtable<T>(object ht)
    {
        return (T)ChangeType4Hashtable(ht as Hashtable, typeof(T));
    }

    public static object ChangeType4Hashtable(Hashtable ht, Type type)
    {
        if (ht == null) return null;
        object obj = Activator.CreateInstance(type);
        foreach (DictionaryEntry de in ht)
        {
            string name = de.Key.ToString();
            try
            {
                SetMember(obj, type, name, de.Value);
            }
            catch (Exception e)
            {
                Log.LogError("ChangeType4Hashtable, type:{0}, key:{1}, value:{2}, e:{3}", type.Name, name, de.Value, e.Message);
            }
        }
        return obj;
    }

    public static Dictionary<K, V> ConvertHashtable<K, V>(Hashtable ht)
    {
        var dict = new Dictionary<K, V>();
        if (ht != null)
        {
            foreach (DictionaryEntry de in ht)
                dict[(K)ChangeType(de.Key, typeof(K))] = (V)ChangeType(de.Value, typeof(V));
        }
        return dict;
    }

    public static List<T> ArrayToList<T>(ArrayList arr)
    {
        var list = new List<T>();
        if (arr != null)
        {
            foreach (object o in arr)
                list.Add((T)ChangeType(o, typeof(T)));
        }
        return list;
    }

    // 对象的字段 -> Hashtable (skip_zero: 跳过 0 值, 用于属性列表)
    public static Hashtable Object2Hashtable<T>(T obj, bool skip_zero = false)
    {
        var ht = new Hashtable();
        if (obj == null) return ht;
        foreach (FieldInfo fi in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object v = fi.GetValue(obj);
            if (skip_zero && (v == null || (v.GetType().IsPrimitive && ToDouble(v) == 0)))
                continue;
            ht[fi.Name] = v;
        }
        return ht;
    }

    // 把 ht 的数值加到 obj 同名的数值字段上 (属性累加)
    public static void SetProperty(object obj, Hashtable ht)
    {
        SetPropertyFloat(obj, ht, 1f);
    }

    // 数值乘以 zoom 后累加 (按等级成长的属性)
    public static void SetProperty(object obj, Hashtable ht, float zoom)
    {
        SetPropertyFloat(obj, ht, zoom);
    }

    public static void SetPropertyFloat(object obj, Hashtable ht, float zoom)
    {
        if (obj == null || ht == null) return;
        Type type = obj.GetType();
        foreach (DictionaryEntry de in ht)
        {
            FieldInfo fi = type.GetField(de.Key.ToString(), FIELD_FLAGS);
            if (fi == null || !fi.FieldType.IsPrimitive) continue;
            double v = ToDouble(fi.GetValue(obj)) + ToDouble(de.Value) * zoom;
            fi.SetValue(obj, Convert.ChangeType(v, fi.FieldType, CultureInfo.InvariantCulture));
        }
    }

    // 用 ht 设 obj 的同名字段或属性 (JSON -> 数据类): keys 不为空时只设其中的键, skip_keys 中的键不设
    public static void SetProperty(object obj, Hashtable ht, List<string> keys, List<string> skip_keys)
    {
        if (obj == null || ht == null) return;
        Type type = obj.GetType();
        foreach (DictionaryEntry de in ht)
        {
            string name = de.Key.ToString();
            if ((keys != null && !keys.Contains(name)) || (skip_keys != null && skip_keys.Contains(name)))
                continue;
            SetMember(obj, type, name, de.Value);
        }
    }

    // obj 的同名字段, 否则可写的同名属性, 设为 value (转成它的类型)
    static void SetMember(object obj, Type type, string name, object value)
    {
        FieldInfo fi = type.GetField(name, FIELD_FLAGS);
        if (fi != null)
        {
            fi.SetValue(obj, ChangeType(value, fi.FieldType));
            return;
        }
        PropertyInfo pi = type.GetProperty(name, FIELD_FLAGS);
        if (pi != null && pi.CanWrite)
            pi.SetValue(obj, ChangeType(value, pi.PropertyType), null);
    }

    // 复制同名字段 (PB 消息 -> 客户端数据类)
    // CSV 表格的一格 -> 字段类型: ArrayList/Hashtable/数组/List 的格子是 JSON, 其余同 ChangeType; 空格子的集合给空的
    public static object ChangeType4Csv(string text, Type type)
    {
        if (type == typeof(string))
            return text;
        bool is_coll = type == typeof(ArrayList) || type == typeof(Hashtable) || type.IsArray
            || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>));
        if (!is_coll)
            return ChangeType(text, type);
        if (string.IsNullOrEmpty(text))
            return type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) : Activator.CreateInstance(type);
        object value = type == typeof(Hashtable) ? MiniJSON.JsonDecode(text) : ChangeType4Csv_ArrayList(text, false);
        return ChangeType(value, type);
    }

    // 列表格子: JSON 数组, 或以 '|' 分开的值
    public static ArrayList ChangeType4Csv_ArrayList(string text, bool null_if_empty)
    {
        if (string.IsNullOrEmpty(text))
            return null_if_empty ? null : new ArrayList();
        ArrayList arr = text.TrimStart().StartsWith("[") ? MiniJSON.JsonDecode(text) as ArrayList : null;
        if (arr != null)
            return arr;
        arr = new ArrayList();
        foreach (string item in text.Split('|'))
        {
            int i;
            double d;
            if (int.TryParse(item, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) arr.Add(i);
            else if (double.TryParse(item, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) arr.Add(d);
            else arr.Add(item);
        }
        return arr;
    }

    public static D CopyProbufFields<S, D>(S src, D dst)
    {
        if (src == null || dst == null) return dst;
        Type dt = dst.GetType();
        // a PB field the message does not carry reads null: it is not copied (partial updates keep the others)
        foreach (FieldInfo sf in src.GetType().GetFields(FIELD_FLAGS))
        {
            object v = sf.GetValue(src);
            if (v != null) CopyMember(sf.Name, v, dt, dst);
        }
        foreach (PropertyInfo sp in src.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (!sp.CanRead || sp.GetIndexParameters().Length > 0) continue;
            object v = sp.GetValue(src, null);
            if (v != null) CopyMember(sp.Name, v, dt, dst);
        }
        return dst;
    }

    public static D CopyFields<S, D>(S src, D dst)
    {
        if (src == null || dst == null) return dst;
        Type dt = dst.GetType();
        foreach (FieldInfo sf in src.GetType().GetFields(FIELD_FLAGS))
            CopyMember(sf.Name, sf.GetValue(src), dt, dst);
        return dst;
    }

    static void CopyMember(string name, object value, Type dt, object dst)
    {
        FieldInfo df = dt.GetField(name, FIELD_FLAGS);
        try
        {
            if (df != null && !df.IsInitOnly)
            {
                if (value == null || df.FieldType.IsInstanceOfType(value))
                    df.SetValue(dst, value);
                else if (df.FieldType.IsPrimitive || df.FieldType.IsEnum || df.FieldType == typeof(string))
                    df.SetValue(dst, ChangeType(value, df.FieldType));
                return;
            }
            PropertyInfo dp = dt.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (dp == null || !dp.CanWrite)
                return;
            if (value == null || dp.PropertyType.IsInstanceOfType(value))
                dp.SetValue(dst, value, null);
            else if (dp.PropertyType.IsPrimitive || dp.PropertyType.IsEnum || dp.PropertyType == typeof(string))
                dp.SetValue(dst, ChangeType(value, dp.PropertyType), null);
        }
        catch (Exception) { }
    }
}
