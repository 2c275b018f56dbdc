// 野外Boss玩法用到的编号
partial class OutDoorBossControl
{
    static class SortType
    {
        public const int EquipOutdoorCjVipCard = 1001;  // 野外采集VIP卡的装备 sort_id value not fixed by the code
        public const int SceneTrans = 1002;             // 场景传送点的 sort_id value not fixed by the code
    }

    static class SceneSortType
    {
        public const int OUTDOOR_CENTER_BOSS = 1003;    // 野外中心Boss场景 value not fixed by the code
    }

    // ReliveConf.AutoRelivePlace (RelivePanel: 1 出生点复活, 2 离开玩法)
    static class ReliveMapPlace
    {
        public const int SceneOriginalRelive = 1;
    }

    // wanfa_data.redname_status
    static class RoleWanfaProto
    {
        public const int NOT_REDNAME = 0;               // 非红名 value not fixed by the code
    }
}
