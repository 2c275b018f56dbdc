// 对象挂点的名字
public static class ObjConst
{
    public const string ATTACHMENT_PROTECT = "ATTACHMENT_PROTECT";
    public const string ATTACHMENT_SELECT = "ATTACHMENT_SELECT";
    public const string ATTACHMENT_BEAST_PARTICAL = "ATTACHMENT_BEAST_PARTICAL";
}
