using UnityEngine;

// 时间: 启动后的毫秒数
public class TimeProxy
{
    public long MilliseoncdFromStartup
    {
        get { return (long)(Time.realtimeSinceStartup * 1000f); }
    }
}
