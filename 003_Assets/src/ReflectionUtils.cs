using System;
using System.Reflection;

/// <summary>
/// 反射工具: 浅复制 / 浅比较 / 按值找常量名
/// </summary>
public static class ReflectionUtils
{
    const BindingFlags INST = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    const BindingFlags STATIC = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;

    // 把 src 的实例字段逐个复制到 dst
    public static void SimpleCopy(object src, object dst)
    {
        TypeUtils.SimpleCopy(src, dst);
    }

    // 浅克隆: 同类型的新对象, 字段逐个复制
    public static object SimpleClone(object src)
    {
        if (src == null)
            return null;
        MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", INST);
        return clone.Invoke(src, null);
    }

    // 浅比较: 同类型且每个实例字段都相等
    public static bool IsSimpleEqual(object a, object b)
    {
        if (a == null || b == null)
            return a == b;
        Type t = a.GetType();
        if (t != b.GetType())
            return false;
        foreach (FieldInfo field in t.GetFields(INST))
        {
            if (!object.Equals(field.GetValue(a), field.GetValue(b)))
                return false;
        }
        return true;
    }

    // 在 type 的以 prefix 开头的静态字段里找值等于 value 的, 返回去掉 prefix 的名字; 找不到返回 null
    public static string FindFieldByValue(Type type, object value, string prefix)
    {
        foreach (FieldInfo field in type.GetFields(STATIC))
        {
            if (!field.Name.StartsWith(prefix))
                continue;
            object v = field.GetValue(null);
            if (v != null && value != null && v.ToString() == value.ToString())
                return field.Name.Substring(prefix.Length);
        }
        return null;
    }
}
