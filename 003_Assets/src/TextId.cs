// Lang keys of TollgateRaidPanel (each key is its own name); IBT_SAODANG is also the name of the raid item's sweep button.
static class TextId
{
    public const string CAN_RAID_TIMES = "CAN_RAID_TIMES";
    public const string IBT_SAODANG = "IBT_SAODANG";
    public const string TIP_DATA_NOT_RECVED = "TIP_DATA_NOT_RECVED";
    public const string TIP_FIGHT_CAP = "TIP_FIGHT_CAP";
    public const string TIP_MIAOSHA2_TITLE = "TIP_MIAOSHA2_TITLE";
    public const string TIP_MIAOSHA_CONSUME_GOLD_OR_MONEY = "TIP_MIAOSHA_CONSUME_GOLD_OR_MONEY";
    public const string TIP_MIAOSHA_CONSUME_ITEM = "TIP_MIAOSHA_CONSUME_ITEM";
    public const string TIP_SAODANG_CONSUME_GOLD_OR_MONEY = "TIP_SAODANG_CONSUME_GOLD_OR_MONEY";
    public const string TIP_SAODANG_CONSUME_ITEM = "TIP_SAODANG_CONSUME_ITEM";
    public const string TIP_TJ_LEVEL = "TIP_TJ_LEVEL";
    public const string TOLLGATE_CHANGSHANG_TIPS = "TOLLGATE_CHANGSHANG_TIPS";
    public const string TOLLGATE_VIT_CONSUME_TIPS = "TOLLGATE_VIT_CONSUME_TIPS";
}
