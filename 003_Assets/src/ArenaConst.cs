// 竞技场主界面用到的字符串常量（子节点名、资源名、语言键）
public static class ArenaConst
{
    public const string ARENA_MAIN_PANEL_ABILITY_VALUE = "ARENA_MAIN_PANEL_ABILITY_VALUE"; // language key; value not fixed by the code
    public const string ARENA_MAIN_PANEL_APPEAR_BACKGROUND = "ARENA_MAIN_PANEL_APPEAR_BACKGROUND";
    public const string ARENA_MAIN_PANEL_APPEAR_TOUCH = "ARENA_MAIN_PANEL_APPEAR_TOUCH";
    public const string ARENA_MAIN_PANEL_BACKGROUND_1 = "ARENA_MAIN_PANEL_BACKGROUND_1";
    public const string ARENA_MAIN_PANEL_BATTLE_BTN = "ARENA_MAIN_PANEL_BATTLE_BTN";
    public const string ARENA_MAIN_PANEL_BATTLE_TOP_FIVE_BTN = "ARENA_MAIN_PANEL_BATTLE_TOP_FIVE_BTN";
    public const string ARENA_MAIN_PANEL_BUY_ENERGY_CONFIRM = "ARENA_MAIN_PANEL_BUY_ENERGY_CONFIRM"; // language key; value not fixed by the code
    public const string ARENA_MAIN_PANEL_CONSUME_KEY = "ARENA_MAIN_PANEL_CONSUME_KEY"; // key; value not fixed by the code
    public const string ARENA_MAIN_PANEL_EFF_NAME = "ARENA_MAIN_PANEL_EFF_NAME";
    public const string ARENA_MAIN_PANEL_FIGHT_ABILITY = "ARENA_MAIN_PANEL_FIGHT_ABILITY";
    public const string ARENA_MAIN_PANEL_FIGHT_ABILITY_NUMBER = "ARENA_MAIN_PANEL_FIGHT_ABILITY_NUMBER";
    public const string ARENA_MAIN_PANEL_HELP_BTN = "ARENA_MAIN_PANEL_HELP_BTN";
    public const string ARENA_MAIN_PANEL_HELP_CONTENT = "ARENA_MAIN_PANEL_HELP_CONTENT"; // language key; value not fixed by the code
    public const string ARENA_MAIN_PANEL_ITEM = "arena_item_"; // item i is named ARENA_MAIN_PANEL_ITEM + i; OnChange reads the index as the third part of the id split at '_'
    public const string ARENA_MAIN_PANEL_LOG_BTN = "ARENA_MAIN_PANEL_LOG_BTN";
    public const string ARENA_MAIN_PANEL_LUCK_BTN = "ARENA_MAIN_PANEL_LUCK_BTN";
    public const string ARENA_MAIN_PANEL_LUCK_PET1 = "ARENA_MAIN_PANEL_LUCK_PET1";
    public const string ARENA_MAIN_PANEL_LUCK_PET2 = "ARENA_MAIN_PANEL_LUCK_PET2";
    public const string ARENA_MAIN_PANEL_LUCK_PET3 = "ARENA_MAIN_PANEL_LUCK_PET3";
    public const string ARENA_MAIN_PANEL_NICKNAME_INFO = "{0} {1}"; // nick, level; value not fixed by the code
    public const string ARENA_MAIN_PANEL_NICKNAME_LEVEL = "ARENA_MAIN_PANEL_NICKNAME_LEVEL";
    public const string ARENA_MAIN_PANEL_NOTICE_SELF = "ARENA_MAIN_PANEL_NOTICE_SELF"; // language key; value not fixed by the code
    public const string ARENA_MAIN_PANEL_PROF = "ARENA_MAIN_PANEL_PROF";
    public const string ARENA_MAIN_PANEL_RADIO1 = "ARENA_MAIN_PANEL_RADIO1";
    public const string ARENA_MAIN_PANEL_RADIO_BG = "ARENA_MAIN_PANEL_RADIO_BG";
    public const string ARENA_MAIN_PANEL_RADIO_DEFAULT_BG = "ARENA_MAIN_PANEL_RADIO_DEFAULT_BG";
    public const string ARENA_MAIN_PANEL_RANK_FIRST_BG = "ARENA_MAIN_PANEL_RANK_FIRST_BG";
    public const string ARENA_MAIN_PANEL_RANK_SECOND_BG = "ARENA_MAIN_PANEL_RANK_SECOND_BG";
    public const string ARENA_MAIN_PANEL_RANK_THIRD_BG = "ARENA_MAIN_PANEL_RANK_THIRD_BG";
    public const string ARENA_MAIN_PANEL_RETURN_CLICK = "ARENA_MAIN_PANEL_RETURN_CLICK";
    public const string ARENA_MAIN_PANEL_REWARD = "ARENA_MAIN_PANEL_REWARD";
    public const string ARENA_MAIN_PANEL_REWARD_PREFIX = "ARENA_MAIN_PANEL_REWARD_PREFIX"; // language key; value not fixed by the code
    public const string ARENA_MAIN_PANEL_REWARD_SUFFIX = "ARENA_MAIN_PANEL_REWARD_SUFFIX"; // language key; value not fixed by the code
    public const string ARENA_MAIN_PANEL_REWARD_TEN_THOUSAND = "ARENA_MAIN_PANEL_REWARD_TEN_THOUSAND"; // language key; value not fixed by the code
    public const string ARENA_MAIN_PANEL_REWARD_TEXT = "ARENA_MAIN_PANEL_REWARD_TEXT";
    public const string ARENA_MAIN_PANEL_SELECT_TOGGLE = ARENA_MAIN_PANEL_ITEM + "{0}"; // toggle item id = item child name + index
    public const string ARENA_MAIN_PANEL_SELF_BACKGROUND = "ARENA_MAIN_PANEL_SELF_BACKGROUND";
    public const string ARENA_MAIN_PANEL_SHOW_EFFECT_TASK = "ARENA_MAIN_PANEL_SHOW_EFFECT_TASK"; // key; value not fixed by the code
    public const string ARENA_MAIN_PANEL_TOP_FIVE_ALL = "ARENA_MAIN_PANEL_TOP_FIVE_ALL"; // language key; value not fixed by the code
    public const string ARENA_MAIN_PANEL_TOP_FIVE_BACK = "ARENA_MAIN_PANEL_TOP_FIVE_BACK"; // language key; value not fixed by the code
    public const string ARENA_MAIN_PANEL_TOP_FIVE_BTN = "ARENA_MAIN_PANEL_TOP_FIVE_BTN";
    public const string ARENA_MAIN_PANEL_TOP_FIVE_BTN_NAME = "ARENA_MAIN_PANEL_TOP_FIVE_BTN_NAME";
    public const string ARENA_MAIN_PANEL_TOP_FIVE_CLOSE_TOGGLE = "ARENA_MAIN_PANEL_TOP_FIVE_CLOSE_TOGGLE";
    public const string ARENA_MAIN_PANEL_TOP_FIVE_OPEN_TOGGLE = "ARENA_MAIN_PANEL_TOP_FIVE_OPEN_TOGGLE";
    public const string ARENA_MAIN_PANEL_TOP_FIVE_RANK_NUMBER = "ARENA_MAIN_PANEL_TOP_FIVE_RANK_NUMBER";
    public const string ARENA_MAIN_PANEL_VIP_LIMIT = "ARENA_MAIN_PANEL_VIP_LIMIT"; // language key; value not fixed by the code
    public const string ARENA_PK_FREQ_KEY = "ARENA_PK_FREQ_KEY"; // key; value not fixed by the code
    public const string ARENA_PK_TOP_FIVE_FREQ_KEY = "ARENA_PK_TOP_FIVE_FREQ_KEY"; // key; value not fixed by the code
    public const string ARENA_ROOM_KEY = "ARENA_ROOM_KEY"; // key; value not fixed by the code
    public const string TOGGLE = "TOGGLE";
}
