namespace PBBase
{
	/// <summary>
	/// 编解码日志 (IPBLogger.WriteLog) 的级别和标签
	/// </summary>
	public static class PBDefines
	{
		public const string CodeInfo = "info";	// 级别: 一般信息
		public const string Bin = "bin";		// 标签: 二进制收发
	}
}
