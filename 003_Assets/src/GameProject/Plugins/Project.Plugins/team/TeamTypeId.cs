// 组队玩法 id（abase.id；values not fixed by the code）
public enum TeamTypeId
{
    Exercise = 1,    // 练习
    Arena = 2,       // 竞技场
    Xxz = 3,
    FightOnline = 4,
    LeaveMine = 5,
    Heroway = 17,    // 英雄之路 (HerowayTipPanel enters 17)
    Junbei = 22,     // 军备 (JunbeiEnterPanel enters 0x16)
}
