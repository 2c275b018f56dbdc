using System.Collections.Generic;

public static class ConfigFileUtils
{
	/// <summary>
	/// 平台配置中的版本要求, 先找 key-os-渠道, 再找 key-os, 最后 key
	/// </summary>
	public static string GetOldestVersion(Dictionary<string, string> config, string key)
	{
		if (config == null)
			return null;
		string v;
		if (config.TryGetValue(key + "-" + BuilderConfig.os_name + "-" + BuilderConfig.ly_name, out v))
			return v;
		if (config.TryGetValue(key + "-" + BuilderConfig.os_name, out v))
			return v;
		if (config.TryGetValue(key, out v))
			return v;
		return null;
	}
}
