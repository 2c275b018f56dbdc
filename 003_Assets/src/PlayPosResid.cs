/// <summary>
/// 主界面上播放的特效资源 id (MainUIControl.PlayEffect)
/// </summary>
public static class PlayPosResid
{
    public const string ziji_shengji_1 = "ziji_shengji_1";     // 自己升级
}
