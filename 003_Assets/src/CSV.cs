using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

// 读表: 游戏的数据表是 CSV 文本 (逗号分格, 含逗号/引号/换行的格子用双引号括起, 内部引号写两次).
// 第0行是字段名 (对应数据类的同名公有字段), 第1行是说明 (区服过滤列在此标 AreaId), 第2行起每行一条数据.
public static class CSV
{
    // 自定义的整行解析: data 为一行的各格
    public delegate object ParseLineDelegate(List<string> data);

    // 一格文字 -> 字段类型
    public delegate object ChangeTypeDelegate(string text, Type type);

    public static ChangeTypeDelegate ChangeTypeHandler = ConvertUtils.ChangeType4Csv;

    public const int HEAD_LINES = 2;

    // 全文 -> 行 (引号内的换行不断行, 去掉行尾的 \r)
    public static List<string> ParseFile(string text)
    {
        var lines = new List<string>();
        if (string.IsNullOrEmpty(text))
            return lines;

        bool in_quote = false;
        int start = 0;
        for (int i = 0; i < text.Length; ++i)
        {
            char c = text[i];
            if (c == '"')
                in_quote = !in_quote;
            else if (c == '\n' && !in_quote)
            {
                lines.Add(text.Substring(start, i - start).TrimEnd('\r'));
                start = i + 1;
            }
        }
        if (start < text.Length)
            lines.Add(text.Substring(start).TrimEnd('\r'));
        return lines;
    }

    // 一行 -> 各格
    public static List<string> ParseLine(string line)
    {
        var cells = new List<string>();
        var sb = new StringBuilder();
        bool in_quote = false;
        for (int i = 0; i < line.Length; ++i)
        {
            char c = line[i];
            if (in_quote)
            {
                if (c != '"')
                    sb.Append(c);
                else if (i + 1 < line.Length && line[i + 1] == '"')
                    sb.Append(line[++i]);
                else
                    in_quote = false;
            }
            else if (c == '"')
                in_quote = true;
            else if (c == ',')
            {
                cells.Add(sb.ToString());
                sb.Length = 0;
            }
            else
                sb.Append(c);
        }
        cells.Add(sb.ToString());
        return cells;
    }

    // 字段名行 -> 各列对应的字段, 没有时为同名属性 (如 SkillBase 的加密属性, TypeUtils.GetFieldEx); 都没有的列为 null
    public static FieldInfoEx[] GetColumnFields(string head_line, Type type)
    {
        List<string> names = ParseLine(head_line);
        var fields = new FieldInfoEx[names.Count];
        for (int i = 0; i < names.Count; ++i)
            fields[i] = TypeUtils.GetFieldEx(type, names[i].Trim());
        return fields;
    }

    // 一行数据 -> 对象
    public static object DeserializeLine(string line, FieldInfoEx[] fields, Type type, ParseLineDelegate line_parser)
    {
        List<string> cells = ParseLine(line);
        if (line_parser != null)
            return line_parser(cells);

        object obj = Activator.CreateInstance(type);
        for (int i = 0; i < cells.Count && i < fields.Length; ++i)
        {
            FieldInfoEx fi = fields[i];
            if (fi == null)
                continue;
            try
            {
                fi.SetValue(obj, ChangeTypeHandler(cells[i], fi.FieldType));
            }
            catch (Exception e)
            {
                Log.LogError("CSV[{0}] field:{1}, value:{2}, e:{3}", type.Name, fi.Name, cells[i], e.Message);
            }
        }
        return obj;
    }

    public static IList Deserialize(string text, Type type, ParseLineDelegate line_parser)
    {
        return Deserialize(ParseFile(text), type, line_parser);
    }

    // 返回 List<type>
    public static IList Deserialize(List<string> line_list, Type type, ParseLineDelegate line_parser)
    {
        IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
        if (line_list.Count == 0)
            return list;

        FieldInfoEx[] fields = GetColumnFields(line_list[0], type);
        for (int i = HEAD_LINES; i < line_list.Count; ++i)
        {
            if (line_list[i].Length == 0)
                continue;
            list.Add(DeserializeLine(line_list[i], fields, type, line_parser));
        }
        return list;
    }

    public static List<T> Deserialize<T>(string text)
    {
        return (List<T>)Deserialize(text, typeof(T), null);
    }
}
