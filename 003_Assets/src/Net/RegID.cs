namespace Net
{
    /// <summary>
    /// socket 关闭原因 (主动关闭的原因不当作错误上报)
    /// </summary>
    public static class RegID
    {
        public const string NetClose = "NetClose";                      // 正常关闭
        public const string NetCloseByClient = "NetCloseByClient";      // 客户端主动关闭
        public const string NetCloseByTimeout = "NetCloseByTimeout";    // 心跳超时关闭
    }
}
