using System.Collections.Generic;

/// <summary>
/// 一个平台 (一组服务器和它的资源服务器), 来自区域的 servinfo 列表
/// </summary>
public class PlatformInfo
{
	public string name;
	public string res_url;
	public string res_ip;
	public string servlist_url;
	public string servlist_ip;
	public string active_url;
	public string get_actcode_url;
	/// <summary>错误上报地址 (ReportControl)</summary>
	public string report_url;
	public int hide_error;
	public int is_shenhe;

	/// <summary>平台配置 (ini 文本), 为空时从 Config.ServerVersionConfigUrl 下载</summary>
	public string config_str;
	public Dictionary<string, string> config;
	public float config_time;

	public override string ToString()
	{
		return string.Format("PlatformInfo(name:{0}, res_url:{1})", name, res_url);
	}
}
