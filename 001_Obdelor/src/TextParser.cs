using System;
using System.Collections.Generic;

/// <summary>
/// 解析 ini 文本 (key=value 每行一条) 和 url 参数 (a=1&amp;b=2)
/// </summary>
public static class TextParser
{
	/// <summary>空行, '#' / ';' / "//" 开头的注释, [section] 行被跳过; 只按第一个分隔符拆分</summary>
	public static Dictionary<string, string> ParseIni(string text, Dictionary<string, string> dict = null, char sep = '=', bool trim = true)
	{
		if (dict == null)
			dict = new Dictionary<string, string>();
		if (string.IsNullOrEmpty(text))
			return dict;
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.TrimEnd('\r');
			string t = line.Trim();
			if (t.Length == 0 || t[0] == '#' || t[0] == ';' || t.StartsWith("//"))
				continue;
			if (t[0] == '[' && t[t.Length - 1] == ']')
				continue;
			int idx = line.IndexOf(sep);
			if (idx < 0)
				continue;
			string key = line.Substring(0, idx);
			string value = line.Substring(idx + 1);
			if (trim)
			{
				key = key.Trim();
				value = value.Trim();
			}
			if (key.Length == 0)
				continue;
			dict[key] = value;
		}
		return dict;
	}

	public static Dictionary<string, string> ParseUrl(string text, Dictionary<string, string> dict = null)
	{
		return ParseUrl(text, '&', '=', dict);
	}

	/// <summary>"path?a=1&amp;b=x%20y" -> {a:1, b:"x y"}; 没有 '?' 时整段都是参数</summary>
	public static Dictionary<string, string> ParseUrl(string text, char sep1, char sep2, Dictionary<string, string> dict)
	{
		if (dict == null)
			dict = new Dictionary<string, string>();
		if (string.IsNullOrEmpty(text))
			return dict;
		int q = text.IndexOf('?');
		if (q >= 0)
			text = text.Substring(q + 1);
		foreach (string part in text.Split(sep1))
		{
			if (part.Length == 0)
				continue;
			int idx = part.IndexOf(sep2);
			string key = idx < 0 ? part : part.Substring(0, idx);
			string value = idx < 0 ? string.Empty : part.Substring(idx + 1);
			dict[Unescape(key)] = Unescape(value);
		}
		return dict;
	}

	static string Unescape(string s)
	{
		try
		{
			return Uri.UnescapeDataString(s.Replace('+', ' '));
		}
		catch (Exception)
		{
			return s;
		}
	}
}
