using System.Collections.Generic;

public class GameLoaderModel
{
	public List<PlatformInfo> platform_list;
	public PlatformInfo platform;
	public PlatformInfo last_platform;
	public string[] supported_langs;

	/// <summary>重新获取平台列表前清掉旧的 (last_platform 保留, 用来找回同名平台)</summary>
	public void Clear()
	{
		platform_list = null;
		platform = null;
		supported_langs = null;
	}
}
