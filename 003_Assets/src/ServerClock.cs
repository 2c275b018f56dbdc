// 服务端时钟
public class ServerClock
{
    // 服务端现在的时间 (毫秒)
    public long server_now
    {
        get { return TimeUtils.GetServerTimeMs(); }
    }
}
