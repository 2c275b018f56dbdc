using System;
using System.Collections.Generic;

/// <summary>
/// 复用的字符串列表: 例如把文字的每个字符按格式变成图片id ("num_{0}" + "12" -> num_1, num_2)
/// </summary>
public class StringListBuilder
{
    List<string> _list;

    public StringListBuilder(int capacity)
    {
        _list = new List<string>(capacity);
    }

    public List<string> List { get { return _list; } }

    public void Reset()
    {
        _list.Clear();
    }

    public void Append(string s)
    {
        _list.Add(s);
    }

    public void AppendCharList(string fmt, string text)
    {
        if (string.IsNullOrEmpty(text)) return;
        foreach (char c in text)
            _list.Add(string.Format(fmt, c));
    }

    // 整个字符串是一个图片 id
    public void AppendString(string s)
    {
        if (!string.IsNullOrEmpty(s)) _list.Add(s);
    }

    // 数字的每一位变成 prefix + 位 ("num_" + 12 -> num_1, num_2), has_plus 时前面加 prefix + "+"
    public void AppendNumber(string prefix, bool has_plus, int num)
    {
        if (has_plus) _list.Add(prefix + "+");
        foreach (char c in num.ToString())
            _list.Add(prefix + c);
    }

    public List<T> ConvertAll<T>(Func<string, T> fn)
    {
        var ret = new List<T>(_list.Count);
        foreach (var s in _list)
            ret.Add(fn(s));
        return ret;
    }
}
