
/// <summary>
/// 寻路的全局设置
/// </summary>
public static class PathUtils
{
    // 本地 AI 场景: 移动不向服务器发包 (SceneControl 进入场景时设置)
    public static bool dont_send_packet;
}
