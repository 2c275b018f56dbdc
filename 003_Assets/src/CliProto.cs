// 客户端请求的协议号
public enum CliProto
{
    CS_REQ_GATHER_PRESSING_BEGIN = 1, // value not fixed by the code
    CS_REQ_GATHER_BEGIN = 2, // value not fixed by the code
}
