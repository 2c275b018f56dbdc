// The child names ArenaLogPanel reads from UI: the tree does not hold them, each is named after itself.
public partial class ArenaLogPanel
{
	static class UI
	{
		public const string ARENA_INFO = "ARENA_INFO";
		public const string ARENA_NO_LOG = "ARENA_NO_LOG";
		public const string LOG_LIST_WND = "LOG_LIST_WND";
	}
}
