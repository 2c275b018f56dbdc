// 背包的跨服数据
class DataCross
{
    // 安全锁时间
    public int safelocktime;
}
