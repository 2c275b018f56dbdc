// The child names ArenaLuckPanel reads from UI: the tree does not hold them, each is named after itself.
public partial class ArenaLuckPanel
{
	static class UI
	{
		public const string LAST_TURN = "LAST_TURN";
		public const string NOW_TURN = "NOW_TURN";
		public const string RESULT_ITEM = "RESULT_ITEM{0}";
		public const string RESULT_RANK = "RESULT_RANK";
		public const string RESULT_NICK = "RESULT_NICK";
		public const string RESULT_GOLD = "RESULT_GOLD";
	}
}
