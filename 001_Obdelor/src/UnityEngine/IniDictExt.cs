using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// ini 文本和 key=value 字典的扩展: 编辑模式的语言文件, 宠物卡牌配置
	/// </summary>
	public static class IniDictExt
	{
		public static Dictionary<string, string> ParseIni(this string text, Dictionary<string, string> dict, char sep)
		{
			return TextParser.ParseIni(text, dict, sep);
		}

		/// <summary>
		/// 取 key 的值, 按逗号分成 count 个 T; 没有这个 key 或个数不对返回 null
		/// </summary>
		public static T[] GetValues<T>(this Dictionary<string, string> dict, string key, int count)
		{
			string str;
			if (dict == null || !dict.TryGetValue(key, out str) || str == null)
				return null;
			var parts = str.Split(',');
			if (parts.Length != count)
				return null;
			var arr = new T[count];
			try
			{
				for (int i = 0; i < count; ++i)
					arr[i] = (T)System.Convert.ChangeType(parts[i].Trim(), typeof(T), System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (System.FormatException)
			{
				return null;
			}
			return arr;
		}
	}
}
