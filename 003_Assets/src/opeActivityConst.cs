// The child names the operations activity pages (item list, notice) read from opeActivityConst: their text is not in
// the tree, so each one is the fixed placeholder (numbered).
public static class opeActivityConst
{
	const string HIDDEN = "<hidden>";

	public const string ope_item_list_comp = HIDDEN + "1";
	public const string ope_desc_comp = HIDDEN + "2";
	public const string ope_list = HIDDEN + "3";
	public const string ope_reward_get_button = HIDDEN + "4";
	public const string ope_have_get_comp = HIDDEN + "5";
	public const string OpeNoticeText = HIDDEN + "6";
}
