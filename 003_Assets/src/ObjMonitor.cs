// 对象在服务端的监视数据: 对象id, 人物状态和资源参数
public class ObjMonitor
{
    public ulong id;
    public MonitorArgs person_status = new MonitorArgs();
    public MonitorArgs resource = new MonitorArgs();
}
