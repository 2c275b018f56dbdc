// 重启的方式: 换账号/换服/换角色/断线重连/退出
public enum RestartType
{
    None = 0,
    Reconnect,
    ChangeChar,
    ChangeServer,
    ChangeAccount,
    ReSelectServer,
    Relogin,
    ReLogin = Relogin,
    BackToLogin,
    Exit,
    KILL,
}
