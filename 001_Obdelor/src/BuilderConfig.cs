/// <summary>
/// 打包时写入的配置: 渠道, 平台, 版本, 地区/语言 (地区/语言在启动时按 world-config 修正)
/// </summary>
public static class BuilderConfig
{
	public static string app_id_prefix = "com.example.game";
	public static string app_name = "xw";
	public static string os_name = "PC";
	public static string ly_name = "pc";
	public static int ly_id = 0;
	public static string local_version = "1.02.0";
	public static int vercode = 1550000000;
	public static string area_id = "tw";
	public static string lang_id = "tw";
	public static int is_shenhe = 0;
	public static int xunfei_flag = 0;

	public static bool is_ios { get { return os_name == "ios" || os_name == "iOS"; } }
	public static bool is_android { get { return os_name == "android" || os_name == "Android"; } }
	public static bool is_app_store { get { return is_ios && ly_name == "appstore"; } }

	/// <summary>海外 (world-*) 版本按设备所在地选择地区</summary>
	public static bool IsWorld
	{
		get { return area_id != null && area_id.StartsWith("world"); }
	}

	/// <summary>渠道在平台配置中的版本键</summary>
	public static string ly_name_id { get { return ly_name + "-" + ly_id; } }

	public static string GetAppId()
	{
		return app_id_prefix;
	}

	public static string GetVersionAndLianYun()
	{
		return local_version + "-" + ly_name;
	}

	/// <summary>新版安装包的文件名</summary>
	public static string GetAppBinName(string ver)
	{
		string ext = is_ios ? ".ipa" : (is_android ? ".apk" : ".zip");
		return app_name + "_" + ly_name + "_" + ver + ext;
	}
}
