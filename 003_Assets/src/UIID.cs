// 最强战队界面的子节点名（及一个语言键）
public static class UIID
{
    public const string BT_BAOMING = "BT_BAOMING";
    public const string BT_BEST_BAOMING = "BT_BEST_BAOMING";
    public const string BT_BEST_CHUSAI = "BT_BEST_CHUSAI";
    public const string BT_BEST_PK = "BT_BEST_PK";
    public const string BT_BEST_PREPARE = "BT_BEST_PREPARE";
    public const string BT_BEST_TEAM = "BT_BEST_TEAM";
    public const string BT_BEST_ZHANSHI = "BT_BEST_ZHANSHI";
    public const string BT_FINAL = "BT_FINAL";
    public const string BT_MAINCITY = "BT_MAINCITY";
    public const string BT_PK = "BT_PK";
    public const string BT_VIEW_OTHER_TEAM_IMG = "BT_VIEW_OTHER_TEAM_IMG";
    public const string BT_VIEW_OTHER_TEAM_ROOM = "BT_VIEW_OTHER_TEAM_ROOM";
    public const string BT_ZHANSHI = "BT_ZHANSHI";
    public const string UIID_002_001 = "UIID_002_001";
    public const string UIID_002_001_x = "UIID_002_001_x";
    public const string UIID_002_020 = "UIID_002_020";
    public const string UIID_002_020_s_12_ = "UIID_002_020_s_12_";
    public const string UIID_002_020_s_16_ = "UIID_002_020_s_16_";
    public const string UIID_002_020_s_23_ = "UIID_002_020_s_23_"; // language key; value not fixed by the code
    public const string UIID_002_020_s_6_ = "UIID_002_020_s_6_";
}
