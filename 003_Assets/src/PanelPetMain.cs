// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class PanelPetMain
{
	const string HIDDEN = "<hidden>";

	public const string BAOWU_ITEM_PRE = HIDDEN + "1";
	public const string BAOWU_UP_LEVEL_PRE = HIDDEN + "2";
	public const string BTN_RUNE_UPGRADE_NAME = HIDDEN + "3";
	public const string BTN_SEL_COUNT_ADD1_NAME = HIDDEN + "4";
	public const string BaowuUpgradeLogic_BAOWU_ITEM_PRE = HIDDEN + "5";
	public const string BaowuUpgradeLogic_BAOWU_LOCKED_INTRO_PRE = HIDDEN + "6";
	public const string BaowuUpgradeLogic_BAOWU_TG = HIDDEN + "7";
	public const string EAT_EQUIP_SELECT_ITEM1_PRE = HIDDEN + "8";
	public const string EAT_EQUIP_SELECT_ITEM2_PRE = HIDDEN + "9";
	public const string EAT_EQUIP_SELECT_ITEM3_PRE = HIDDEN + "10";
	public const string EAT_EQUIP_SELECT_ITEM4_PRE = HIDDEN + "11";
	public const string EAT_EQUIP_SELECT_ITEM5_PRE = HIDDEN + "12";
	public const string EQUIP_PACKAGE_SPRITE = HIDDEN + "13";
	public const string EQUIP_UNKNOWN_SPRITE = HIDDEN + "14";
	public const string NEED_MONEY_CONTENT = HIDDEN + "15";
	public const string Panel_EXP = HIDDEN + "16";
	public const string Panel_EXP_ROOT = HIDDEN + "17";
	public const string Panel_RIGHT = HIDDEN + "18";
	public const string Panel_RUNE = HIDDEN + "19";
	public const string RIGHT_EQUIP_ATTR_ADD_EXP_BAR_NAME = HIDDEN + "20";
	public const string RIGHT_EQUIP_ATTR_EXP_BAR_NAME = HIDDEN + "21";
	public const string RIGHT_EQUIP_ATTR_EXP_NUM_NAME = HIDDEN + "22";
	public const string SEL_EQUIP_ITEM_BOX_NAME_PRE = HIDDEN + "23";
	public const string SEL_EQUIP_ITEM_GRID = HIDDEN + "24";
	public const string SEL_EQUIP_ITEM_PATH_PRE = HIDDEN + "25";
}
