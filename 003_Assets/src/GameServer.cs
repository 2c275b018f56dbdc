// 服务端的游戏时间
public class GameServer
{
    public static readonly GameServer Instance = new GameServer();

    public long GameTimeMs
    {
        get { return TimeUtils.GetGameTimeMs(); }
    }
}
