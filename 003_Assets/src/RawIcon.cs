// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class RawIcon
{
	const string HIDDEN = "<hidden>";

	public const string Label8 = HIDDEN + "1";
	public const string bg = HIDDEN + "2";
	public const string bg_CHANGESETTINGPANEL_3 = HIDDEN + "3";
	public const string bg_btn = HIDDEN + "4";
	public const string bg_info = HIDDEN + "5";
	public const string bg_role = HIDDEN + "6";
	public const string bg_topbar = HIDDEN + "7";
	public const string btn_down = HIDDEN + "8";
	public const string btn_list = HIDDEN + "9";
	public const string btn_up = HIDDEN + "10";
	public const string cup = HIDDEN + "11";
	public const string extra_title = HIDDEN + "12";
	public const string gang_name = HIDDEN + "13";
	public const string rank = HIDDEN + "14";
	public const string rank_bg = HIDDEN + "15";
	public const string reward = HIDDEN + "16";
	public const string sport_title = HIDDEN + "17";
	public const string text_outside = HIDDEN + "18";
	public const string textid = HIDDEN + "19";
	public const string toggle_2 = HIDDEN + "20";
	public const string top_bg = HIDDEN + "21";
	public const string topbar = HIDDEN + "22";
	public const string viewmore = HIDDEN + "23";
	public const string yz_dir_bounder = HIDDEN + "24";
}
