// 竞技场测试界面的子节点名 (the tree does not hold them, each is named after itself)
public static class AK
{
    public const string Btn_Ok = "Btn_Ok";
    public const string level = "level";
    public const string floor = "floor";
    public const string id = "id";
}
