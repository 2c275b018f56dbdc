// 组队玩法 id（abase.id；values not fixed by the code）
public enum TeamTypeId
{
    Exercise = 1,    // 练习
    Arena = 2,       // 竞技场
    Xxz = 3,
    FightOnline = 4,
    LeaveMine = 5,
}
