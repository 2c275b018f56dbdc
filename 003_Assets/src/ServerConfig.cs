/// <summary>
/// 服务端配置的值 (首充奖励排序时放在最后的碎片道具)
/// </summary>
public static class ServerConfig
{
	public const int FragEquipID = 21019001;	// value not fixed by the code
}
