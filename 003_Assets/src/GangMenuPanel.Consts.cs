// The constants (child names, text keys) of GangMenuPanel that its file no longer holds: their text is
// not in the tree, so each one is the fixed placeholder (numbered).
partial class GangMenuPanel
{
	const string HIDDEN = "<hidden>";

	const string PANEL_CHILD_1_NUM = HIDDEN + "1";
	const string PANEL_CHILD_ABOUT = HIDDEN + "2";
	const string PANEL_CHILD_ADD_FRIEND = HIDDEN + "3";
	const string PANEL_CHILD_GANG_LOVER = HIDDEN + "4";
	const string PANEL_CHILD_KICK = HIDDEN + "5";
	const string PANEL_CHILD_SETTING = HIDDEN + "6";
	const string PANEL_CHILD_SET_FOLLOWER = HIDDEN + "7";
	const string PANEL_CHILD_SET_LEADER = HIDDEN + "8";
	const string PANEL_CHILD_SET_VICE = HIDDEN + "9";
}
