// Child names DHHTollgatePanel finds and the ids of its clicks (the child name is its own name).
static class PanelEvent
{
    public const string ID_BOX_DHHTOLLGATE_INFO = "ID_BOX_DHHTOLLGATE_INFO";
    public const string ID_BTN_DHHTOLLGATE_TIMES = "ID_BTN_DHHTOLLGATE_TIMES";
    public const string ID_BTN_DHHTOLLGATE_TOFRUIT = "ID_BTN_DHHTOLLGATE_TOFRUIT";
    public const string ID_BTN_RAID_LEAVE_TIMES = "ID_BTN_RAID_LEAVE_TIMES";
    public const string ID_FRAME_DHHTOLLGATE_CHAPTER = "ID_FRAME_DHHTOLLGATE_CHAPTER";
    public const string ID_FRAME_DHHTOLLGATE_CHAPTER_NAME = "ID_FRAME_DHHTOLLGATE_CHAPTER_NAME";
    public const string ID_ICO_CHAPTER_CENTER = "ID_ICO_CHAPTER_CENTER";
    public const string ID_IMG_LOCK_CHAPTER_NAME = "ID_IMG_LOCK_CHAPTER_NAME";
    public const string ID_LIST_DHHTOLLGATE_CHAPTER = "ID_LIST_DHHTOLLGATE_CHAPTER";
    public const string ID_PNL_DHHTOLLGATE_SINGLE_FRAME = "ID_PNL_DHHTOLLGATE_SINGLE_FRAME";
    public const string ID_PRIZEBG_DHHTOLLGATE_INFO = "ID_PRIZEBG_DHHTOLLGATE_INFO";
    public const string ID_SWITCH_TO_GROUP = "ID_SWITCH_TO_GROUP";
    public const string ID_TIPS_NO_DHH = "ID_TIPS_NO_DHH";
    public const string ID_TXT_DHHTOLLGATE_TIMES = "ID_TXT_DHHTOLLGATE_TIMES";
}
