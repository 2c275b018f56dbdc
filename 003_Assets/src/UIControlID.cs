// 跨服竞技场界面的按钮名 (the tree does not hold them, each is named after itself)
public static class UIControlID
{
	public const string BTN_REFRESH = "BTN_REFRESH";
	public const string BTN_CHANGESHOP = "BTN_CHANGESHOP";
	public const string BTN_BACKTOWILD = "BTN_BACKTOWILD";
}
