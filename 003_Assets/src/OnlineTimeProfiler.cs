public partial class PackTimeInfo
{
    public int cpid;            // 协议号
    public float time;          // 时间
    public uint recv_op;        // 接收包数量
    public uint send_op;        // 发送包数量
    public string name;
}
