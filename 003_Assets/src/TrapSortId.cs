// 陷阱的 sort_id
public enum TrapSortId : ushort
{
    AOE_Damage = 1, // value not fixed by the code
    HP_Percent_Damage = 2, // value not fixed by the code
    Attack = 3, // 要技能 (没有技能时不算伤害)
    AddBuffer = 4, // value not fixed by the code
    AttackByPrc = 5, // value not fixed by the code
}
