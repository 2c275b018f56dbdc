// 一条客户端请求: 协议号和编好的参数
public class CliMsg
{
    public CliProto proto;
    public byte[] Param;
    public int body_len;

    // 参数填好后重算长度
    public void ResetBC()
    {
        body_len = Param != null ? Param.Length : 0;
    }
}
