// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class FD
{
	const string HIDDEN = "<hidden>";

	public const string BAOWU_INTRO_NAME = HIDDEN + "1";
	public const string BAOWU_NO_EQUIP_INTRO_BOX = HIDDEN + "2";
	public const string BTLINE = HIDDEN + "3";
	public const string EFFECTS_INFO_BOX = HIDDEN + "4";
	public const string ITEM_NAME_EF_BASE = HIDDEN + "5";
	public const string ITEM_NAME_UPGRADE_EF_INC_DESC = HIDDEN + "6";
	public const string ITEM_NAME_UPGRADE_LEVEL_LABEL = HIDDEN + "7";
	public const string LINE_BREAK = HIDDEN + "8";
	public const string OBJ_NAME_UPGRADE_BTN_AFTER_INFO = HIDDEN + "9";
	public const string PANEL_NAME_CPET_ATTR_THIS_LEVEL = HIDDEN + "10";
	public const string PANEL_NAME_CPET_ATTR_THIS_TITLE = HIDDEN + "11";
	public const string PANEL_NAME_CPET_MAIN_RIGHT = HIDDEN + "12";
	public const string RUNE_EXP_FULL_STR = HIDDEN + "13";
	public const string RUNE_LEVEL_STR = HIDDEN + "14";
	public const string SEL_EQUIP_ITEM_BAR_NAME = HIDDEN + "15";
	public const string SEL_EQUIP_ITEM_BOX_NAME_PRE = HIDDEN + "16";
	public const string SPACE = HIDDEN + "17";
	public const string TABGRP_PUSH_RUNE_UP_SUB1_ID = HIDDEN + "18";
	public const string UIFX_POWER_UP_EFFECT_PATH_PRE = HIDDEN + "19";
	public const string UIPIC_RUNE_POST = HIDDEN + "20";
	public const string UIPIC_RUNE_PRE = HIDDEN + "21";
	public const string UPGRADE_ADD_SEP = HIDDEN + "22";
}
