using System;
using System.Reflection;

/// <summary>
/// 反射工具
/// </summary>
public static class TypeUtils
{
    const BindingFlags FLAGS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

    // 按名字找字段, 没有时找属性; 都没有返回 null
    public static FieldInfoEx GetFieldEx(Type type, string name)
    {
        FieldInfo field = type.GetField(name, FLAGS);
        if (field != null)
            return new FieldInfoEx(field);
        PropertyInfo prop = type.GetProperty(name, FLAGS);
        if (prop != null && prop.GetIndexParameters().Length == 0)
            return new FieldInfoEx(prop);
        return null;
    }

    // 把 src 的实例字段逐个复制到 dst (浅复制, 只复制 dst 类型也有的字段)
    public static void SimpleCopy(object src, object dst)
    {
        Type dst_type = dst.GetType();
        foreach (FieldInfo field in src.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            FieldInfo dst_field = dst_type.GetField(field.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (dst_field != null && dst_field.FieldType.IsAssignableFrom(field.FieldType))
                dst_field.SetValue(dst, field.GetValue(src));
        }
    }
}
