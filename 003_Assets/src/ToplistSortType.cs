// 排行榜分类 id（与服务器的 sort_id 对应：entity.ToplistDefs）
public enum ToplistSortType
{
    kSortRoleLevel = entity.ToplistDefs.TOPLIST_SORT_ID_CH_LEVEL,     // 等级
    kSortFightCapacity = entity.ToplistDefs.TOPLIST_SORT_ID_CH_FIGHT_CAPACITY, // 战斗力
    kSortRoleFc = entity.ToplistDefs.TOPLIST_SORT_ID_KILL_FORCE,      // 杀戮值
    kSortLongma = entity.ToplistDefs.TOPLIST_SORT_ID_NVSHENG,
    kSortPlayerkill = entity.ToplistDefs.TOPLIST_SORT_ID_KILL_PLAYER,  // 杀人数
    kSortAchieveScore = entity.ToplistDefs.TOPLIST_SORT_ID_ACHIEVESTAMP, // 成就
    kSortHorse = entity.ToplistDefs.TOPLIST_SORT_ID_HORSE,            // 座骑战斗力
    kSortPet = entity.ToplistDefs.TOPLIST_SORT_ID_PET,                // 宠物战斗力
    kSortTotalValue = entity.ToplistDefs.TOPLIST_SORT_ID_FC_BIAOSHEN,
}
