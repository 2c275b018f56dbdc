// 监视数据的一组参数
public class MonitorArgs
{
    public ulong[] u64s_args = new ulong[2];
}
