// 界面的子节点名与图片名 (child and sprite names: the tree does not hold them, each is named after itself)
public static class UI
{
	public const string ARENA_INFO = "ARENA_INFO";
	public const string ARENA_NO_LOG = "ARENA_NO_LOG";
	public const string LOG_LIST_WND = "LOG_LIST_WND";
	public const string LAST_TURN = "LAST_TURN";
	public const string NOW_TURN = "NOW_TURN";
	public const string RESULT_ITEM = "RESULT_ITEM{0}";
	public const string RESULT_RANK = "RESULT_RANK";
	public const string RESULT_NICK = "RESULT_NICK";
	public const string RESULT_GOLD = "RESULT_GOLD";
	public const string IMG_IMG_KJIAZ02T = "IMG_IMG_KJIAZ02T";
	public const string IMG_IMG_KJIAZ03T = "IMG_IMG_KJIAZ03T";
	public const string IMG_IMG_SUIPIANKUANG = "IMG_IMG_SUIPIANKUANG";
}
