// 界面按钮名/特效名/商店页名 (the tree does not hold them, each is named after itself)
public static class PanelConst
{
    public const string ZJ_GO = "ZJ_GO";
    public const string ZJ_TODAY = "ZJ_TODAY";
    public const string ZJ_YESTERDAY = "ZJ_YESTERDAY";
    public const string ZJ_Before = "ZJ_Before";
    public const string TX_Bg = "TX_Bg";
    public const string NID_SHOP = "NID_SHOP";
}
