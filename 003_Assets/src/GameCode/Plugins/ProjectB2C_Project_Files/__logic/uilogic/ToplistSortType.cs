// 排行榜分类 id（与服务器的 sort_id 对应；values not fixed by the code）
public enum ToplistSortType
{
    kSortRoleLevel = 1,     // 等级
    kSortFightCapacity = 2, // 战斗力
    kSortRoleFc = 3,        // 杀戮值
    kSortLongma = 4,
    kSortPlayerkill = 5,    // 杀人数
    kSortAchieveScore = 14, // 成就 (ToplistModel sends sort 14 as the achievement list)
    kSortHorse = 7,         // 座骑战斗力
    kSortPet = 8,           // 宠物战斗力
    kSortTotalValue = 9,
}
