using System;
using System.Reflection;

/// <summary>
/// 按名字找到的字段或属性 (TypeUtils.GetFieldEx), 取值/赋值方式相同
/// </summary>
public class FieldInfoEx
{
    FieldInfo _field;
    PropertyInfo _prop;

    public FieldInfoEx(FieldInfo field) { _field = field; }
    public FieldInfoEx(PropertyInfo prop) { _prop = prop; }

    public string Name { get { return _field != null ? _field.Name : _prop.Name; } }
    public Type FieldType { get { return _field != null ? _field.FieldType : _prop.PropertyType; } }

    // obj 为 null 时取静态成员
    public object GetValue(object obj)
    {
        return _field != null ? _field.GetValue(obj) : _prop.GetValue(obj, null);
    }

    public void SetValue(object obj, object value)
    {
        if (_field != null)
            _field.SetValue(obj, value);
        else
            _prop.SetValue(obj, value, null);
    }
}
