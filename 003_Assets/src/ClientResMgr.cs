/// <summary>
/// 客户端资源
/// </summary>
internal static class ClientResMgr
{
	// 插件数据所在的目录前缀 (文件列表里的 producedata1/ ... producedata18/)
	public const string _ResFolder = "producedata";
}
