// Child names TollgateRaidPanel finds and the ids of its clicks (the child name is its own name).
static class WndId
{
    public const string CD_TXT = "CD_TXT";
    public const string TOLLGATE_3_CONS_TXT = "TOLLGATE_3_CONS_TXT";
    public const string TOLLGATE_BOX_MONSTER1 = "TOLLGATE_BOX_MONSTER1";
    public const string TOLLGATE_CONSUME_VIT_TXT = "TOLLGATE_CONSUME_VIT_TXT";
    public const string TOLLGATE_DROP_REWARD_EQUIP = "TOLLGATE_DROP_REWARD_EQUIP";
    public const string TOLLGATE_DROP_REWARD_LIST = "TOLLGATE_DROP_REWARD_LIST";
    public const string TOLLGATE_RAID_INFO = "TOLLGATE_RAID_INFO";
    public const string TOLLGATE_RAID_ITEM_BOX = "TOLLGATE_RAID_ITEM_BOX";
}
