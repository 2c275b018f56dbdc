using System.Collections.Generic;

/// <summary>
/// 启动器自己的文字 (GameBase 下载前就要显示). 内置中文和英文,
/// 可以用数据目录下的 local_lang_{lang_id}.txt (ini) 覆盖或补充
/// </summary>
public static class LocalLang
{
	static readonly Dictionary<string, string> s_en = new Dictionary<string, string>
	{
		{ "stat_get_platform_info", "Getting server info..." },
		{ "stat_select_platform", "Select platform" },
		{ "stat_load_gamebase", "Checking game version..." },
		{ "stat_init_gamebase", "Initializing..." },
		{ "stat_run_gamebase", "Starting game..." },
		{ "stat_load_start_base", "Loading..." },
		{ "stat_check_res_update", "Checking for resource updates..." },
		{ "stat_load_filelist", "Loading file list..." },
		{ "stat_load_share_datas", "Loading data..." },
		{ "stat_parse_share_datas", "Parsing data..." },
		{ "stat_login_game", "Logging in..." },
		{ "err_io", "Cannot access file {0}: {1}" },
		{ "err_version_imcompare", "Your version {0} is out of date, version {1} is required" },
		{ "txt_new_app_title", "New version" },
		{ "txt_new_app_desc", "A new version is available, please download it." },
		{ "txt_update_res", "Resources need to be updated ({0} MB). Continue?" },
		{ "vntxt_update_res", "Resources need to be updated ({0} MB). Continue?" },
		{ "btn_download", "Download" },
		{ "btn_exit", "Exit" },
		{ "btn_ok", "OK" },
		{ "btn_cancel", "Cancel" },
		{ "btn_retry", "Retry" },
		{ "btn_quit_game", "Quit game" },
		{ "is_quit_game", "Quit the game?" },
		{ "quit_game_relogin", "Disconnected, please log in again." },
	};

	static readonly Dictionary<string, string> s_zh = new Dictionary<string, string>
	{
		{ "stat_get_platform_info", "正在获取服务器信息..." },
		{ "stat_select_platform", "选择平台" },
		{ "stat_load_gamebase", "正在检查游戏版本..." },
		{ "stat_init_gamebase", "正在初始化..." },
		{ "stat_run_gamebase", "正在启动游戏..." },
		{ "stat_load_start_base", "正在加载..." },
		{ "stat_check_res_update", "正在检查资源更新..." },
		{ "stat_load_filelist", "正在加载文件列表..." },
		{ "stat_load_share_datas", "正在加载数据..." },
		{ "stat_parse_share_datas", "正在解析数据..." },
		{ "stat_login_game", "正在登录..." },
		{ "err_io", "无法访问文件 {0}: {1}" },
		{ "err_version_imcompare", "当前版本 {0} 过低, 需要版本 {1}" },
		{ "txt_new_app_title", "新版本" },
		{ "txt_new_app_desc", "发现新版本, 请下载安装." },
		{ "txt_update_res", "需要更新资源 ({0} MB), 是否继续?" },
		{ "vntxt_update_res", "需要更新资源 ({0} MB), 是否继续?" },
		{ "btn_download", "下载" },
		{ "btn_exit", "退出" },
		{ "btn_ok", "确定" },
		{ "btn_cancel", "取消" },
		{ "btn_retry", "重试" },
		{ "btn_quit_game", "退出游戏" },
		{ "is_quit_game", "是否退出游戏?" },
		{ "quit_game_relogin", "连接断开, 请重新登录." },
		{ "txt_health_game_tip", "抵制不良游戏, 拒绝盗版游戏. 注意自我保护, 谨防受骗上当." },
	};

	static Dictionary<string, string> _dict = s_en;
	static string _lang_id;

	public static string LangId { get { return _lang_id; } }

	/// <summary>按 BuilderConfig.lang_id 加载</summary>
	public static void Load()
	{
		_lang_id = BuilderConfig.lang_id;
		bool is_zh = _lang_id == "cn" || _lang_id == "cn1" || _lang_id == "tw" || _lang_id == "zh-cn" || _lang_id == "zh-tw";
		_dict = new Dictionary<string, string>(is_zh ? s_zh : s_en);
		string text = LocalDataLoader.LoadText("local_lang_" + _lang_id + ".txt");
		if (text != null)
			TextParser.ParseIni(text, _dict);
		Log.LogInfo("LocalLang.Load, lang_id:{0}, count:{1}", _lang_id, _dict.Count);
	}

	/// <summary>找不到时返回 key 本身</summary>
	public static string GetLang(string key, params object[] args)
	{
		string text;
		if (!_dict.TryGetValue(key, out text) && !s_en.TryGetValue(key, out text))
			return key;
		if (args != null && args.Length > 0)
		{
			try
			{
				text = string.Format(text, args);
			}
			catch (System.FormatException)
			{
			}
		}
		return text;
	}
}
