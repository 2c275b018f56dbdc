using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 读随包发布的数据/设置文件. 数据的查找顺序:
///   (use_extern) 可写目录下更新过的副本 -> Application.streamingAssetsPath -> Application.dataPath
/// 本机设置 (LoadSetting): Application.dataPath -> Application.streamingAssetsPath
/// </summary>
public static class LocalDataLoader
{
	public const string WORLD_CONFIG = "world_config.json";

	public static string Load_WorldConfig(bool use_extern)
	{
		if (use_extern)
		{
			string text = ReadFile(Path.Combine(App.GetPersistentPath(), WORLD_CONFIG));
			if (text != null)
				return text;
		}
		return LoadText(WORLD_CONFIG);
	}

	/// <summary>找不到时返回 null</summary>
	public static string LoadText(string name)
	{
		string text = ReadFile(Path.Combine(Application.streamingAssetsPath, name));
		if (text == null)
			text = ReadFile(Path.Combine(Application.dataPath, name));
		return text;
	}

	/// <summary>本机设置: 数据目录下的文件 (本机修改的) 优先于随包的 StreamingAssets 中的</summary>
	public static string LoadSetting(string name)
	{
		string text = ReadFile(Path.Combine(Application.dataPath, name));
		if (text == null)
			text = ReadFile(Path.Combine(Application.streamingAssetsPath, name));
		return text;
	}

	static string ReadFile(string pathname)
	{
		if (string.IsNullOrEmpty(pathname) || !File.Exists(pathname))
			return null;
		Log.LogInfo("LocalDataLoader, read:{0}", pathname);
		return File.ReadAllText(pathname, Encoding.UTF8);
	}
}
