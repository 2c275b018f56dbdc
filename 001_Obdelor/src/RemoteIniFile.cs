using System.Collections.Generic;

/// <summary>
/// 服务器上的版本号, 写在平台配置中, 以资源目录名为前缀:
///   {dir}-dll_ver = 本目录插件 dll 的版本 (share 目录: GameBase.dll, 私有目录: GamePlugins)
///   {dir}-flist_ver = 本目录 filelist 的版本
/// </summary>
public class RemoteIniFile
{
	string _dir;
	Dictionary<string, string> _config;

	public string Dir { get { return _dir; } }

	public void Load(string dir, Dictionary<string, string> config)
	{
		_dir = dir;
		_config = config ?? new Dictionary<string, string>();
	}

	string Get(string name)
	{
		string v;
		if (_config != null && _config.TryGetValue(_dir + "-" + name, out v) && !string.IsNullOrEmpty(v))
			return v;
		return null;
	}

	public string GetDllVer()
	{
		return Get("dll_ver");
	}

	public string GetFlistVer()
	{
		return Get("flist_ver");
	}
}
