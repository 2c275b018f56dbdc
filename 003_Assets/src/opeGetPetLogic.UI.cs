// The constants (child names, text keys) opeGetPetLogic reads from UI: their text is not in the tree,
// so each one is the fixed placeholder (numbered).
partial class opeGetPetLogic
{
	static class UI
	{
		const string HIDDEN = "<hidden>";

		public const string BOTTOM = HIDDEN + "1";
		public const string BTN_MME = HIDDEN + "2";
		public const string COUNT_TEXT = HIDDEN + "3";
		public const string EGG_BOX = HIDDEN + "4";
		public const string EGG_COST = HIDDEN + "5";
		public const string EGG_LOADING_TIP = HIDDEN + "6";
		public const string EGG_MODE = HIDDEN + "7";
		public const string EGG_RES_PATH = HIDDEN + "8";
		public const string EGG_TOUCH_PICTURE = HIDDEN + "9";
		public const string FA_FIVE_EFFECT = HIDDEN + "10";
		public const string FA_TEN_EFFECT = HIDDEN + "11";
		public const string FREE = HIDDEN + "12";
		public const string GOLD_COUNT_TEXT = HIDDEN + "13";
		public const string GOLD_EGG_OVER = HIDDEN + "14";
		public const string HAVE_GIVE = HIDDEN + "15";
		public const string NAME = HIDDEN + "16";
		public const string NEWLINE = HIDDEN + "17";
		public const string NONE = HIDDEN + "18";
		public const string OBTAIN_AWARD = HIDDEN + "19";
		public const string PET_BG_1 = HIDDEN + "20";
		public const string PET_BOX = HIDDEN + "21";
		public const string PET_COUNT_FORMAT = HIDDEN + "22";
		public const string PET_EVA = HIDDEN + "23";
		public const string PET_GET_NAME = HIDDEN + "24";
		public const string PET_GOLD_COMM_PANEL = HIDDEN + "25";
		public const string PET_GOLD_SUB_PANEL = HIDDEN + "26";
		public const string PET_ICON = HIDDEN + "27";
		public const string PET_INFO_TEXT = HIDDEN + "28";
		public const string PET_LIST = HIDDEN + "29";
		public const string PET_MODE_TOUCH = HIDDEN + "30";
		public const string PET_NAME = HIDDEN + "31";
		public const string PET_NATURE = HIDDEN + "32";
		public const string PET_PET_MODE = HIDDEN + "33";
		public const string PET_PINZHI = HIDDEN + "34";
		public const string PET_QUALITY = HIDDEN + "35";
		public const string PET_RANK = HIDDEN + "36";
		public const string PET_SHOW_MY_SCORE_RANK = HIDDEN + "37";
		public const string PET_TIME = HIDDEN + "38";
		public const string RANK_AWARD = HIDDEN + "39";
		public const string RANK_DESC = HIDDEN + "40";
		public const string RANK_IMG = HIDDEN + "41";
		public const string ROOT = HIDDEN + "42";
		public const string SCENE_UI_STATE_SCENE_ETC_REWARD = HIDDEN + "43";
		public const string SHOW_BTN = HIDDEN + "44";
		public const string TILI = HIDDEN + "45";
		public const string TIMER_COL = HIDDEN + "46";
		public const string TOP20_NONE = HIDDEN + "47";
		public const string TOP_MESSAGE = HIDDEN + "48";
		public const string TOWNED_PETANDREPAIR_TIP = HIDDEN + "49";
	}
}
