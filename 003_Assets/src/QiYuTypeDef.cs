// 奇遇的种类 (QiYuBase.sort_id), QiYuControl.Qiyu 按它分派
public enum QiYuTypeDef
{
    add_beast_friend = 1,
    change_skill_cd = 2,
    bianshen = 3,
    add_monster_friend = 4,
    add_gang_friend = 5,
    add_buffer = 6,
}
