// 背包的跨服数据 (安全锁时间), 角色外观面板读它
partial class PackageControl
{
    public DataCross data_cross = new DataCross();
}
