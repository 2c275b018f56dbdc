// 玩法类型 id（与 entity.Statics 的 PK_GAME_TYPE_ID_* 同一编号；marked ones: value not fixed by the code）
public enum GameType
{
    G3V3 = 2,        // PK_GAME_TYPE_ID_3V3
    FinalWar = 9,    // PK_GAME_TYPE_ID_FINALWAR 女神决战
    HeroWay = 17,    // PK_GAME_TYPE_ID_HERO_WAY 战猎之路
    JunBeiWar = 22,  // PK_GAME_TYPE_ID_JUNBEI 军备竞赛
    EmpireWar = 101, // value not fixed by the code
    Boss = 102,      // value not fixed by the code
    BossHome = 3,    // PK_GAME_TYPE_ID_TIANMO 天魔战 (BossHomeControl registers game 3)
    GameType_BossHome = BossHome, // same game under the boss home list's spelling
    JunXian = 104,   // value not fixed by the code
    TeamDungeon = 105, // value not fixed by the code
    Fengbei = 118,   // 封碑; value not fixed by the code
}
