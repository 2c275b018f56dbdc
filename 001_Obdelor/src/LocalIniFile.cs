using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// 本地版本记录 (local_save/version.txt): 已下载的 GameBase.dll 版本, 各目录 filelist 的版本; 每次修改立即写盘
/// </summary>
public class LocalIniFile
{
	const string KEY_DLL_VER = "dll_ver";
	const string FLIST_PREFIX = "flist-";

	string _pathname;
	Dictionary<string, string> _dict = new Dictionary<string, string>();

	public string Pathname { get { return _pathname; } }

	public void Load(string pathname)
	{
		_pathname = pathname;
		_dict = new Dictionary<string, string>();
		if (File.Exists(pathname))
			TextParser.ParseIni(File.ReadAllText(pathname, Encoding.UTF8), _dict);
	}

	public string GetValue(string key)
	{
		string v;
		return _dict.TryGetValue(key, out v) ? v : null;
	}

	public void SetValue(string key, string value)
	{
		_dict[key] = value;
		Save();
	}

	void Save()
	{
		if (_pathname == null)
			return;
		StringBuilder sb = new StringBuilder();
		foreach (var kv in _dict)
			sb.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
		File.WriteAllText(_pathname, sb.ToString(), Encoding.UTF8);
	}

	public string GetDllVer()
	{
		return GetValue(KEY_DLL_VER);
	}

	public void SetDllVer(string ver)
	{
		SetValue(KEY_DLL_VER, ver);
	}

	public string GetFlistVer(string key)
	{
		return GetValue(FLIST_PREFIX + key);
	}

	public void SetFlistVer(string key, string ver)
	{
		SetValue(FLIST_PREFIX + key, ver);
	}
}
