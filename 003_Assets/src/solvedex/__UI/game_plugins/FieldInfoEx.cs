using System;
using System.Reflection;

// 反射取到的字段 (TypeUtils.GetFieldEx 的结果): 读写字段值
public class FieldInfoEx
{
    public FieldInfo field;

    public FieldInfoEx(FieldInfo field)
    {
        this.field = field;
    }

    public Type FieldType { get { return field.FieldType; } }

    public string Name { get { return field.Name; } }

    public object GetValue(object obj)
    {
        return field.GetValue(obj);
    }

    public void SetValue(object obj, object value)
    {
        field.SetValue(obj, value);
    }

    public static implicit operator FieldInfoEx(FieldInfo field)
    {
        return field == null ? null : new FieldInfoEx(field);
    }
}
