// Stand-in for a class of constants (child names, text keys) that the build lifted out of its callers;
// their text is not in the tree, so each one is the fixed placeholder (numbered, as callers switch on them).
public static class HBC
{
	const string HIDDEN = "<hidden>";

	public const string MAP_SYNTHESIS_SCENE = HIDDEN + "1";
	public const string PAR_ICON_MOVE = HIDDEN + "2";
	public const string RO_MG_TURN_ENTER_TITLE_IMAGE = HIDDEN + "3";
	public const string RO_MIDDLE_ZOOM_AREA_IMAGE_WINDOW_COMMON_1 = HIDDEN + "4";
	public const string RO_M_SCREEN_SLIDE_AREA__IMAGE_GODDESS_SYNTHESIS = HIDDEN + "5";
	public const string RO_M_SCREEN_SLIDE_AREA__IMAGE_GODDESS_SYNTHESIS_BACKGROUND = HIDDEN + "6";
	public const string RO_M_SCREEN_SLIDE_AREA__IMAGE_GODDESS_SYNTHESIS_BACKGROUND_1 = HIDDEN + "7";
	public const string RO_SCREEN_SLIDE_AREA__LEFT_ZOMM_LIST = HIDDEN + "8";
	public const string TU_CARD_ICON = HIDDEN + "9";
}
