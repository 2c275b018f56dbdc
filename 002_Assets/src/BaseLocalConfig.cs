/// <summary>
/// 客户端本地配置 (BaseApp.local_config): 界面中 3D 场景房间的资源名
/// </summary>
public class BaseLocalConfig
{
    public string WelfareScene = "WelfareScene";   // 福利界面的场景; value not fixed by the code
}
