// PackTimeInfo: 由收发的包记下的时间
public partial class PackTimeInfo
{
    // 发出的包: 协议号 op, socket 名 name
    public PackTimeInfo(uint op, string name)
    {
        // The id and the time are read at construction, so the record holds the moment it is
        // built.
        this.cpid = Net.GameSocket.GetClientPackId();
        this.time = AppTime.unscaledTime;
        this.send_op = op;
        this.name = name;
    }

    // 收到的包
    public PackTimeInfo(Net.NetPack pack)
    {
        // Copies the time already stored on the pack, not the current time.
        this.cpid = pack.cpid;
        this.time = pack.time_create;
        this.recv_op = pack.lua_code;
        this.name = pack.sock_name;
    }
}
