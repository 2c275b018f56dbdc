// 队伍界面展示用的房间名 (named after itself)
public static class Configs
{
    public const string TeamRoomId = "TeamRoomId";
}
