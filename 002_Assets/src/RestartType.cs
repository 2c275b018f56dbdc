// 重启的方式: 换账号/换服/换角色/断线重连/退出
public enum RestartType
{
    None = 0,
    Reconnect,
    ChangeChar,
    ChangeServer,
    ChangeAccount,
    // 其他叫法: 与 Restart 处理的类型相同
    ReSelectServer = ChangeServer,
    Relogin = ChangeAccount,
    ReLogin = ChangeAccount,
    BackToLogin = ChangeServer,
    Exit = 5,
    KILL,
}
