using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

/// <summary>
/// 玩家设置, 存在可写目录下的 ini 文件 (prefs.ini / prefs_world.ini), 由 GameLoader 启动时 Load
/// </summary>
public static class MyPlayerPrefs
{
	public static class OpeActTag
	{
		public const string KEY_FULL_SERV_OPE_INFO = "ope_act_full_serv_info";
		public const string KEY_BASE_VTO_ACT_INFO = "ope_act_base_vto_info";
	}

	static string _pathname;
	static Dictionary<string, string> _dict = new Dictionary<string, string>();
	static bool _dirty;

	public static string Pathname { get { return _pathname; } }

	public static void Load(string pathname)
	{
		_pathname = pathname;
		_dict = new Dictionary<string, string>();
		_dirty = false;
		if (File.Exists(pathname))
		{
			foreach (string line in File.ReadAllLines(pathname, Encoding.UTF8))
			{
				int idx = line.IndexOf('=');
				if (idx <= 0) continue;
				_dict[line.Substring(0, idx)] = Unescape(line.Substring(idx + 1));
			}
		}
	}

	public static void Save()
	{
		if (!_dirty || _pathname == null)
			return;
		StringBuilder sb = new StringBuilder();
		foreach (var kv in _dict)
			sb.Append(kv.Key).Append('=').Append(Escape(kv.Value)).Append('\n');
		string dir = Path.GetDirectoryName(_pathname);
		if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
			Directory.CreateDirectory(dir);
		File.WriteAllText(_pathname, sb.ToString(), Encoding.UTF8);
		_dirty = false;
	}

	static string Escape(string s)
	{
		return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r");
	}

	static string Unescape(string s)
	{
		if (s.IndexOf('\\') < 0)
			return s;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < s.Length; i++)
		{
			char c = s[i];
			if (c == '\\' && i + 1 < s.Length)
			{
				char n = s[++i];
				sb.Append(n == 'n' ? '\n' : n == 'r' ? '\r' : n);
			}
			else
				sb.Append(c);
		}
		return sb.ToString();
	}

	public static bool HasKey(string key)
	{
		return _dict.ContainsKey(key);
	}

	public static void DeleteKey(string key)
	{
		if (_dict.Remove(key))
			_dirty = true;
	}

	public static string GetString(string key, string def)
	{
		string v;
		return _dict.TryGetValue(key ?? "", out v) ? v : def; // a key never set (PreShowOpeModel's) is the empty key
	}

	public static void SetString(string key, string value)
	{
		key = key ?? "";
		if (value == null)
		{
			DeleteKey(key);
			return;
		}
		string old;
		if (_dict.TryGetValue(key, out old) && old == value)
			return;
		_dict[key] = value;
		_dirty = true;
	}

	public static int GetInt(string key, int def)
	{
		int v;
		return int.TryParse(GetString(key, null), out v) ? v : def;
	}

	public static void SetInt(string key, int value)
	{
		SetString(key, value.ToString());
	}

	public static long GetLong(string key, long def)
	{
		long v;
		return long.TryParse(GetString(key, null), out v) ? v : def;
	}

	public static void SetLong(string key, long value)
	{
		SetString(key, value.ToString());
	}

	public static float GetFloat(string key, float def)
	{
		float v;
		return float.TryParse(GetString(key, null), System.Globalization.NumberStyles.Float,
			System.Globalization.CultureInfo.InvariantCulture, out v) ? v : def;
	}

	public static void SetFloat(string key, float value)
	{
		SetString(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	public static bool GetBoolean(string key, bool def = false)
	{
		string v = GetString(key, null);
		if (v == null) return def;
		return v == "1" || v == "true" || v == "True";
	}

	public static void SetBoolean(string key, bool value)
	{
		SetString(key, value ? "1" : "0");
	}

	/// <summary>把对象的 public 字段 (基本类型) 存为 key.field</summary>
	public static void SaveObject(string key, object obj, string[] fields)
	{
		foreach (FieldInfo fi in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (fields != null && Array.IndexOf(fields, fi.Name) < 0) continue;
			if (!IsSimple(fi.FieldType)) continue;
			object v = fi.GetValue(obj);
			SetString(key + "." + fi.Name, Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
		}
		Save();
	}

	public static void LoadObject(string key, object obj)
	{
		foreach (FieldInfo fi in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (!IsSimple(fi.FieldType)) continue;
			string s = GetString(key + "." + fi.Name, null);
			if (s == null) continue;
			try
			{
				object v = fi.FieldType.IsEnum ? Enum.Parse(fi.FieldType, s)
					: Convert.ChangeType(s, fi.FieldType, System.Globalization.CultureInfo.InvariantCulture);
				fi.SetValue(obj, v);
			}
			catch (Exception e)
			{
				Log.LogError("MyPlayerPrefs.LoadObject, key:{0}, field:{1}, error:{2}", key, fi.Name, e.Message);
			}
		}
	}

	static bool IsSimple(Type t)
	{
		return t.IsPrimitive || t.IsEnum || t == typeof(string);
	}
}
