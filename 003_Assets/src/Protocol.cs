/// <summary>
/// 协议（JSON 消息）中公用的键
/// </summary>
public static class Protocol
{
    public const string SRESULT = "result"; // 结果
}
