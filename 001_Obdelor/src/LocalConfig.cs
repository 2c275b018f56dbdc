using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 本机设置 local_config.txt (ini, 可选; Application.dataPath 下的优先于随包 StreamingAssets 中的):
///   domain = 127.0.0.1:18080                  覆盖区域的平台列表域名 (world_config.json 中的 domain)
///   res_url = http://127.0.0.1:18080/res/    覆盖平台信息中的资源地址
///   use_local_res_url = 1                     不用平台信息中的 config_str, 从 res_url 下载 config.txt
/// </summary>
public static class LocalConfig
{
	public const string FILE_NAME = "local_config.txt";

	public static string domain;
	public static string res_url;
	public static bool use_local_res_url;
	public static Dictionary<string, string> values = new Dictionary<string, string>();

	public static void Load()
	{
		domain = null;
		res_url = null;
		use_local_res_url = false;
		values.Clear();

		string text = LocalDataLoader.LoadSetting(FILE_NAME);
		if (text == null)
			return;
		values = TextParser.ParseIni(text);
		string v;
		if (values.TryGetValue("domain", out v) && !string.IsNullOrEmpty(v))
			domain = v;
		if (values.TryGetValue("res_url", out v) && !string.IsNullOrEmpty(v))
			res_url = v.EndsWith("/") ? v : v + "/";
		if (values.TryGetValue("use_local_res_url", out v))
			use_local_res_url = v == "1" || v == "true";
		Log.LogInfo("LocalConfig, domain:{0}, res_url:{1}, use_local_res_url:{2}", domain, res_url, use_local_res_url);
	}
}
