/// <summary>
/// 插件加载/登录状态 (PluginLoaderModel.state)
/// </summary>
public enum PluginState
{
    None,
    StartPlugin,    // 插件已启动
    EnterGame,      // 开始进入游戏
    SendLogin,      // 已发送角色登录
    Logined,        // 角色登录成功
}
