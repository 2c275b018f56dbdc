using System;
using System.Reflection;

// 按名字读写字段 (公有或私有, 字段不存在时用默认值): 用于不同版本的类里可能没有的字段
public static class ReflectionUtils2
{
    const BindingFlags INST = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    const BindingFlags STATIC = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;

    public static object GetFieldValue(object obj, string name)
    {
        if (obj == null || name == null) return null;
        Type t = obj.GetType();
        FieldInfo fi = t.GetField(name, INST);
        if (fi != null) return fi.GetValue(obj);
        PropertyInfo pi = t.GetProperty(name, INST);
        if (pi != null && pi.CanRead && pi.GetIndexParameters().Length == 0) return pi.GetValue(obj, null);
        return null;
    }

    public static T GetFieldValue<T>(object obj, string name, T def = default(T))
    {
        object v = GetFieldValue(obj, name);
        return v is T ? (T)v : def;
    }

    public static bool SetFieldValue(object obj, string name, object value)
    {
        if (obj == null || name == null) return false;
        Type t = obj.GetType();
        FieldInfo fi = t.GetField(name, INST);
        if (fi != null)
        {
            fi.SetValue(obj, ConvertUtils.ChangeType(value, fi.FieldType));
            return true;
        }
        PropertyInfo pi = t.GetProperty(name, INST);
        if (pi != null && pi.CanWrite)
        {
            pi.SetValue(obj, ConvertUtils.ChangeType(value, pi.PropertyType), null);
            return true;
        }
        return false;
    }

    public static T GetStaticField<T>(Type type, string name, T def = default(T))
    {
        if (type == null) return def;
        FieldInfo fi = type.GetField(name, STATIC);
        object v = null;
        if (fi != null) v = fi.GetValue(null);
        else
        {
            PropertyInfo pi = type.GetProperty(name, STATIC);
            if (pi != null && pi.CanRead) v = pi.GetValue(null, null);
        }
        return v is T ? (T)v : def;
    }
}
