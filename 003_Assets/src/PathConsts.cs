// 魅力榜界面的子节点名 (the tree does not hold them, each is named after itself)
public static class PathConsts
{
	public const string HISTORY_EX_SCROLLRECT = "HISTORY_EX_SCROLLRECT";
	public const string ACTIVITY_EX_SCROLLRECT = "ACTIVITY_EX_SCROLLRECT";
}
