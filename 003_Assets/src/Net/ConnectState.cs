namespace Net
{
    /// <summary>
    /// socket 连接状态 (SocketInfo.state)
    /// </summary>
    public enum ConnectState
    {
        None,           // 未连接
        Connect,        // 正在连接/已连接, 等待注册
        InWaitingList,  // 排队中
        RegisterOK,     // 注册成功
        Error,          // 出错或已关闭
    }
}
