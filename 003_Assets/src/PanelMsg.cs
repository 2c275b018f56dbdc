// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class PanelMsg
{
	const string HIDDEN = "<hidden>";

	public const string BAOWU_UP_CHANGE_SILVER_TIP = HIDDEN + "1";
	public const string BAOWU_UP_GET_4_TIP_MSG = HIDDEN + "2";
	public const string BAOWU_UP_LOCKED_TIP_MSG = HIDDEN + "3";
	public const string BAOWU_UP_NO_MORE_EQUIP_TIP = HIDDEN + "4";
	public const string BAOWU_UP_NO_SEL_EQUIP_TIP = HIDDEN + "5";
	public const string HAN_1 = HIDDEN + "6";
	public const string RUNE_UPLEV_ADD_ADDI_MSG = HIDDEN + "7";
	public const string RUNE_UP_EFFECTS_DESC_MSG = HIDDEN + "8";
}
