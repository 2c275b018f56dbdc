// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class family_row
{
	const string HIDDEN = "<hidden>";

	public const string beijing = HIDDEN + "1";
	public const string create_btn = HIDDEN + "2";
	public const string diquan = HIDDEN + "3";
	public const string family_content = HIDDEN + "4";
	public const string family_list = HIDDEN + "5";
	public const string family_type = HIDDEN + "6";
	public const string full_tips = HIDDEN + "7";
	public const string jiazhu = HIDDEN + "8";
	public const string member_num = HIDDEN + "9";
	public const string name = HIDDEN + "10";
	public const string reject_tips = HIDDEN + "11";
	public const string tips = HIDDEN + "12";
}
