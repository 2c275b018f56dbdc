using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public static class StringUtils
{
	/// <summary>"a,b,,c" -> ["a","b","c"]; null/空串 -> null</summary>
	public static string[] ParseStringArr(string s, char sep)
	{
		if (string.IsNullOrEmpty(s))
			return null;
		string[] arr = s.Split(new[] { sep }, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < arr.Length; i++)
			arr[i] = arr[i].Trim();
		return arr;
	}

	/// <summary>按分隔符拆分; 默认按空白拆分, 双引号内的空白不拆 (GM 命令)</summary>
	public static string[] SplitArgs(string s, char sep)
	{
		if (string.IsNullOrEmpty(s))
			return new string[0];
		return s.Split(sep);
	}

	public static string[] SplitArgs(string s)
	{
		List<string> list = new List<string>();
		if (s == null)
			return list.ToArray();
		StringBuilder sb = new StringBuilder();
		bool quoted = false;
		bool has = false;
		foreach (char c in s)
		{
			if (c == '"')
			{
				quoted = !quoted;
				has = true;
			}
			else if (!quoted && char.IsWhiteSpace(c))
			{
				if (has)
					list.Add(sb.ToString());
				sb.Length = 0;
				has = false;
			}
			else
			{
				sb.Append(c);
				has = true;
			}
		}
		if (has)
			list.Add(sb.ToString());
		return list.ToArray();
	}

	public static string FormatList<T>(IEnumerable<T> list)
	{
		return FormatList((IEnumerable)list);
	}

	public static string FormatList(IEnumerable list)
	{
		if (list == null)
			return "null";
		StringBuilder sb = new StringBuilder();
		bool first = true;
		foreach (object o in list)
		{
			if (!first) sb.Append(", ");
			sb.Append(o == null ? "null" : o.ToString());
			first = false;
		}
		return sb.ToString();
	}

	public static string FormatArray(Array arr)
	{
		return FormatList(arr);
	}

	public static string ToLines(IEnumerable<string> lines)
	{
		if (lines == null)
			return string.Empty;
		return string.Join("\n", new List<string>(lines).ToArray());
	}

	/// <summary>取最后 max 行, filter 不为空时只取包含 filter 的行</summary>
	public static string GetLastLines(IEnumerable<string> lines, string filter, int max)
	{
		if (lines == null)
			return string.Empty;
		List<string> list = new List<string>();
		foreach (string line in lines)
		{
			if (string.IsNullOrEmpty(filter) || (line != null && line.Contains(filter)))
				list.Add(line);
		}
		if (max > 0 && list.Count > max)
			list.RemoveRange(0, list.Count - max);
		return string.Join("\n", list.ToArray());
	}
}
