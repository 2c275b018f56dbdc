// 组队玩法类型 id（game_type_id / abase.id；values not fixed by the code）
public enum GameType
{
    Boss = 1,
    BossHome = 2,
    GameType_BossHome = BossHome, // same game under the boss home list's spelling
    JunXian = 3,
    TeamDungeon = 4,
    G3V3 = 5,
    HeroWay = 6,
    FinalWar = 7,
    EmpireWar = 8,
    JunBeiWar = 9,
}
