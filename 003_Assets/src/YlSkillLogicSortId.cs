/// <summary>
/// 亚龙技能（YalongSkill.sort_id）的逻辑类别
/// </summary>
public enum YlSkillLogicSortId
{
    Id_1 = 1,
    Id_2 = 2,
}
