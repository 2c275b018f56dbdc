using UnityEngine;

/// <summary>
/// 运行配置: 静态部分是资源服务器的地址 (由平台信息设置), 实例部分是本机的调试/画质选项 (存 PlayerPrefs)
/// </summary>
public class Config
{
	/// <summary>资源服务器根地址, 以 '/' 结尾, 来自平台信息的 res_url (或 LocalConfig 覆盖)</summary>
	public static string res_url;

	/// <summary>共享资源目录名 (同时是平台配置中版本号的前缀)</summary>
	public static string ShareAssetPath = "share_res";

	/// <summary>受击特效的资源名</summary>
	public const string fxAttacked = "fxAttacked";

	public static string ShareAssetbundlesUrl { get { return PrivateAssetbundlesUrl(ShareAssetPath); } }

	/// <summary>界面特效资源名的前缀 (UILogic.PlayEffect 的其他调用者直接传特效名, 所以为空)</summary>
	public static string UIEffectPath = "";

	/// <summary>平台配置文件 (平台信息中没有 config_str 时下载)</summary>
	public static string ServerVersionConfigUrl { get { return res_url + "config.txt"; } }

	public static string PrivateAssetbundlesUrl(string dir)
	{
		string url = res_url ?? string.Empty;
		if (url.Length > 0 && !url.EndsWith("/"))
			url += "/";
		return url + dir + "/";
	}

	// ---- 本机选项 ----

	public int tex_quality;
	public bool _use_last_loc_lang = true;
	public bool _use_local_dll_base;
	public bool _use_local_dll_plugin;
	public bool trace_www;
	public bool trace_game_state = true;
	public bool trace_bin_sndrcv;
	public bool trace_encdec_detail;

	const string PREFIX = "app_config_";

	public void Init()
	{
		LoadConfig();
		Log.EnableGameState = trace_game_state;
	}

	public void LoadConfig()
	{
		tex_quality = PlayerPrefs.GetInt(PREFIX + "tex_quality", tex_quality);
		_use_last_loc_lang = GetBool("use_last_loc_lang", _use_last_loc_lang);
		_use_local_dll_base = GetBool("use_local_dll_base", _use_local_dll_base);
		_use_local_dll_plugin = GetBool("use_local_dll_plugin", _use_local_dll_plugin);
		trace_www = GetBool("trace_www", trace_www);
		trace_game_state = GetBool("trace_game_state", trace_game_state);
		trace_bin_sndrcv = GetBool("trace_bin_sndrcv", trace_bin_sndrcv);
		trace_encdec_detail = GetBool("trace_encdec_detail", trace_encdec_detail);
	}

	public void SaveConfig()
	{
		PlayerPrefs.SetInt(PREFIX + "tex_quality", tex_quality);
		SetBool("use_last_loc_lang", _use_last_loc_lang);
		SetBool("use_local_dll_base", _use_local_dll_base);
		SetBool("use_local_dll_plugin", _use_local_dll_plugin);
		SetBool("trace_www", trace_www);
		SetBool("trace_game_state", trace_game_state);
		SetBool("trace_bin_sndrcv", trace_bin_sndrcv);
		SetBool("trace_encdec_detail", trace_encdec_detail);
		PlayerPrefs.Save();
	}

	public void SetAllTraceOff()
	{
		trace_www = false;
		trace_game_state = false;
		trace_bin_sndrcv = false;
		trace_encdec_detail = false;
		Log.EnableGameState = false;
	}

	static bool GetBool(string key, bool def)
	{
		return PlayerPrefs.GetInt(PREFIX + key, def ? 1 : 0) != 0;
	}

	static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(PREFIX + key, value ? 1 : 0);
	}
}
