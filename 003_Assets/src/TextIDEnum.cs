// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class TextIDEnum
{
	const string HIDDEN = "<hidden>";

	public const string CombatPowerIcon__Content1 = HIDDEN + "1";
	public const string CombatPowerIcon__Content2 = HIDDEN + "2";
	public const string CombatPowerIcon__Content3 = HIDDEN + "3";
	public const string CombatPowerIcon__Content4 = HIDDEN + "4";
	public const string CombatPowerIcon__Content5 = HIDDEN + "5";
	public const string Content_Content0 = HIDDEN + "6";
	public const string Content_Content1 = HIDDEN + "7";
	public const string Content_Content11 = HIDDEN + "8";
	public const string Content_Content2 = HIDDEN + "9";
	public const string Content_Content3 = HIDDEN + "10";
	public const string Content_Content4 = HIDDEN + "11";
	public const string Content_Content5 = HIDDEN + "12";
	public const string Content_Content6 = HIDDEN + "13";
	public const string Content_StarText = HIDDEN + "14";
	public const string Content_String19458 = HIDDEN + "15";
	public const string Content_String5308 = HIDDEN + "16";
	public const string List = HIDDEN + "17";
	public const string StrongList_StrongList1 = HIDDEN + "18";
	public const string StrongList_StrongList2 = HIDDEN + "19";
}
