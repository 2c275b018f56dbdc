// The child names JiaZuFubenListPanel reads from mygui: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
public partial class JiaZuFubenListPanel
{
	static class mygui
	{
		const string HIDDEN = "<hidden>";

		public const string FRUBEN_ITEM = HIDDEN + "1";
		public const string LIST_FUBEN_LIST = HIDDEN + "2";
		public const string LIST_REWARD = HIDDEN + "3";
		public const string PANEL_RIGHT = HIDDEN + "4";
		public const string RECT_ITEM = HIDDEN + "5";
		public const string TEXT_DESC = HIDDEN + "6";
		public const string TEXT_NAME = HIDDEN + "7";
		public const string TEXT_TITLE = HIDDEN + "8";
	}
}
