// 聊天链接: 链接 id 为 "<CHAT_LINK_x>?<LINK_ITEM_PARAM_x>=v&..." (TextParser.ParseUrl).
// The prefixes and keys are written as their names; values not fixed by the code.
public partial class ChatSysModel
{
    public const string CHAT_LINK_ITEM = "chat_link_item";
    public const string CHAT_LINK_WING = "chat_link_wing";
    public const string CHAT_LINK_PETENV = "chat_link_petenv";
    public const string CHAT_LINK_SHENGQI = "chat_link_shengqi";

    public const string LINK_ITEM_PARAM_ITEM_ID = "item_id";
    public const string LINK_ITEM_PARAM_GCID = "gcid";
    public const string LINK_ITEM_PARAM_CH_EQUIP_ID = "ch_equip_id";
    public const string LINK_ITEM_PARAM_LEVEL = "level";
    public const string LINK_ITEM_PARAM_CHEQUALITY = "chequality";
    public const string LINK_ITEM_PARAM_FIGUREID = "figureid";
    public const string LINK_ITEM_PARAM_PROF = "prof";
    public const string LINK_ITEM_PARAM_BARID = "barid";
    public const string LINK_ITEM_PARAM_POSID = "posid";
    public const string LINK_ITEM_PARAM_TEMP_SORT_ID = "temp_sort_id";
    public const string LINK_ITEM_PARAM_POS_ID = "pos_id";
}
