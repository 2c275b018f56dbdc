// 协议消息的公共定义：包名常量 (用时去掉其中的 '.')
public static class PBMsgDefine
{
	public static class PBPkgName
	{
		/// <summary>
		/// This is the dotted form; stripping the '.' yields "NetCommon".
		/// </summary>
		public const string NetCommon = "Net.Common";
	}
}
