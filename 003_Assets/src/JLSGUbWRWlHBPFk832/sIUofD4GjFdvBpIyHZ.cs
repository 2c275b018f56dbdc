using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace JLSGUbWRWlHBPFk832
{
	// 字符串表：代码里的字符串按编号取出 (包名、消息名、字段名等)。
	// 表随 GamePlugins 以内嵌资源发布 (sIUofD4GjFdvBpIyHZ.txt，每行 "编号<TAB>文本")；表里没有的编号返回 "<str#编号>"
	public class sIUofD4GjFdvBpIyHZ
	{
		public const string RES_NAME = "JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.txt";

		private static Dictionary<int, string> _table;
		private static readonly object _lock = new object();

		public static string AiVF0Wc6T(int id)
		{
			string str;
			if (Table.TryGetValue(id, out str))
				return str;
			return "<str#" + id + ">";
		}

		private static Dictionary<int, string> Table
		{
			get
			{
				if (_table == null)
				{
					lock (_lock)
					{
						if (_table == null)
							_table = Load();
					}
				}
				return _table;
			}
		}

		private static Dictionary<int, string> Load()
		{
			Dictionary<int, string> table = new Dictionary<int, string>();
			Stream stream = typeof(sIUofD4GjFdvBpIyHZ).Assembly.GetManifestResourceStream(RES_NAME);
			if (stream == null)
				return table;
			using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Length == 0 || line[0] == '#')
						continue;
					int tab = line.IndexOf('\t');
					int id;
					if (tab <= 0 || !int.TryParse(line.Substring(0, tab), out id))
						continue;
					table[id] = line.Substring(tab + 1);
				}
			}
			return table;
		}
	}
}
