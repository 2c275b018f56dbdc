using UnityEngine;

/// <summary>
/// 带宽统计: 每秒发送/接收的字节数, 保留最近 60 秒
/// </summary>
public class BandwidthStat
{
    DataStatistics _send_stat = new DataStatistics(60);
    DataStatistics _recv_stat = new DataStatistics(60);

    float _time_last = -1;
    int _last_send;
    int _last_recv;

    public DataStatistics SendStat { get { return _send_stat; } }
    public DataStatistics RecvStat { get { return _recv_stat; } }

    // total_send/total_recv: 到目前为止发送/接收的总字节数
    public void Update(int total_send, int total_recv)
    {
        float t = Time.realtimeSinceStartup;
        if (_time_last < 0)
        {
            _time_last = t;
            _last_send = total_send;
            _last_recv = total_recv;
            return;
        }

        if (t - _time_last < 1)
            return;

        _time_last = t;
        _send_stat.AddValue(total_send - _last_send);
        _recv_stat.AddValue(total_recv - _last_recv);
        _last_send = total_send;
        _last_recv = total_recv;
    }
}
