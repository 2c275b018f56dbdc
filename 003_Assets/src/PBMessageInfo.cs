// PB 消息类的约定
public static class PBMessageInfo
{
    // 每个 PB 消息类的静态方法名，返回其 PBBase.CPBMessageInfo
    public const string FuncName_GetMessageInfo = "GetPBMsgInfo";
}
