/// <summary>
/// Holds named integer sound IDs grouped by game feature. The first few are static fields and the
/// rest are constants, so the constants are fixed at compile time and copied into the code that
/// uses them.
/// </summary>
public static class SoundDefs
{
    /// <summary>
    /// These five are static fields rather than const, so they can be reassigned at runtime, are
    /// read at each use, and cannot serve as switch case labels.
    /// </summary>
    public static int ID_GET_SLAVE = 50003;         //宠物反打
    public static int ID_BEAT_SLAVE = 50004;        // 受击反击

    public static int ID_EQUIP_STRONG = 50006;      //强化
    public static int ID_EQUIP_JEWEL_EMBED = 50007; //镶嵌

    public static int ID_ZADAN_ONE = 50001;         //砸蛋
    public static int ID_ZADAN_TEN = 50001;         //十连砸蛋（暂时等同于砸蛋）
    public static int ID_ZADAN_FAGUAN = 50016;      //砸蛋点燃法管
    public static int ID_ZADAN_FLY = 50017;         //砸蛋飞行
    public static int ID_ZADAN_FLYEND = 50002;      //砸蛋飞行退出

    /// <summary>
    /// These names end in the same suffixes, 11 to 32, as the voice IDs below, but their values do
    /// not follow suffix order.
    /// </summary>
    public const int ID_CREATE_ROLE_11 = 61001;     //创建角色箭飞行
    public const int ID_CREATE_ROLE_12 = 64001;     //创建角色箭飞行
    public const int ID_CREATE_ROLE_21 = 65001;     //创建角色箭飞行
    public const int ID_CREATE_ROLE_22 = 62001;     //创建角色箭飞行
    public const int ID_CREATE_ROLE_31 = 63001;     //创建角色箭飞行
    public const int ID_CREATE_ROLE_32 = 66001;     //创建角色箭飞行

    /// <summary>
    /// These six run in sequence from 43001 to 43006 in suffix order.
    /// </summary>
    public const int ID_CREATE_ROLE_VOICE_11 = 43001;
    public const int ID_CREATE_ROLE_VOICE_12 = 43002;
    public const int ID_CREATE_ROLE_VOICE_21 = 43003;
    public const int ID_CREATE_ROLE_VOICE_22 = 43004;
    public const int ID_CREATE_ROLE_VOICE_31 = 43005;
    public const int ID_CREATE_ROLE_VOICE_32 = 43006;

    /// <summary>
    /// Shares 50005 with ID_TASK_FANPAI, so both names give the same ID.
    /// </summary>
    public const int ID_ARENA_CARD = 50005;         //竞技场卡牌

    /// <summary>
    /// Win and lose take adjacent values, 50014 and 50015.
    /// </summary>
    public const int ID_TOLLAGET_WIN = 50014;       //关卡卡牌
    public const int ID_TOLLAGET_LOSE = 50015;      //关卡卡牌

    public const int ID_START_GAME = 90008;         //开场游戏音乐

    public const int ID_BUTTON_1 = 50010;           //添加背包格子
    public const int ID_BUTTON_2 = 50011;           //重置技能
    /// <summary>
    /// Shares 50017 with ID_ZADAN_FLY, so both names give the same ID.
    /// </summary>
    public const int ID_BUTTON_3 = 50017;           //添加背包格子

    public const int ID_LEVEL_UP = 50051;           //“角色升级
    
    public const int ID_STONE_HIT = 50048;          //“地裂士击中
    public const int ID_STONE_DIE = 50049;          //“地裂士死
    public const int ID_LARSE_TOWER = 50050;        //“地裂士塔

    /// <summary>
    /// The three element hit IDs run from 33001 to 33003.
    /// </summary>
    public const int ID_DIAN_HIT = 33001;           //电伤害
    public const int ID_HUO_HIT = 33002;            //火伤害
    public const int ID_BING_HIT = 33003;           //冰伤害

    public const int ID_RUIQI_ROU_HIT = 31001;      //锐气皮
    public const int ID_RUIQI_YING_HIT = 31002;     //锐气骨骼
    public const int ID_RUIQI_GUGE_HIT = 31003;      //锐气皮

    public const int ID_DUNQI_ROU_HIT = 32001;      //盾气皮
    public const int ID_DUNQI_YING_HIT = 32002;     //盾气

    public const int ID_BAOWU_MIXTURE = 50018;      //宝物融合
    public const int ID_BAOWU_UPGRADE = 50059;      //宝物融合升级

    public const int ID_EQUIP_ADD_DEL = 50024;      //穿装备

    /// <summary>
    /// IDs from ID_FIGHT_CONTINE2 through ID_FIGHT_KILL8 are consecutive, 50031 to 50040, so each
    /// next name is the next value.
    /// </summary>
    public const int ID_FIGHT_CONTINE2 = 50031;     //战斗连杀2
    public const int ID_FIGHT_CONTINE3 = 50032;     //战斗连杀3
    public const int ID_FIGHT_CONTINE4 = 50033;     //战斗连杀4
    public const int ID_FIGHT_CONTINE5 = 50034;     //战斗连杀5
    public const int ID_FIGHT_KILL3 = 50035;        //战斗杀戮3
    public const int ID_FIGHT_KILL4 = 50036;        //战斗杀戮4
    public const int ID_FIGHT_KILL5 = 50037;        //战斗杀戮5
    public const int ID_FIGHT_KILL6 = 50038;        //战斗杀戮6
    public const int ID_FIGHT_KILL7 = 50039;        //战斗杀戮7
    public const int ID_FIGHT_KILL8 = 50040;        //战斗杀戮8
    public const int ID_FIGHT_FIRST = 50041;        //三国战斗先手
    /// <summary>
    /// ID_FIGHT_SHA sits outside that run, below ID_FIGHT_CONTINE2.
    /// </summary>
    public const int ID_FIGHT_SHA = 50027;        // 杀

    public const int ID_TASK_ACCEPT = 50052;        //成长计划任务接受
    public const int ID_TASK_DELIVER = 50053;       //成长计划任务提交

    public const int ID_GODDESS_TAOHAO = 50023;     //女神淘号

    public const int ID_TASK_FANPAI = 50005;     //卡牌乱序攻击
    
    public const int ID_ZUOQI_WEISHI = 50055;       //坐骑喂食
    public const int ID_ZUOQI_JINHUA = 50056;       //坐骑进化

    /// <summary>
    /// The four coin dozer IDs are consecutive, 50019 to 50022.
    /// </summary>
    public const int ID_COINDOZER_DROPNOMRAL = 50019;   //金币推土机对推出靠边的普通物品
    public const int ID_COINDOZER_DROPBOX = 50020;      //金币推土机对推出靠边的宝箱物品
    public const int ID_COINDOZER_GETNOMRAL = 50021;      //金币推土机碰撞获取普通物品
    public const int ID_COINDOZER_GETBOX = 50022;      //金币推土机碰撞获取宝箱或者掉落到中央

    public const int ID_TOLLGATE_FANPAI = 50054;            // 副本/爬塔翻牌

    public const int ID_PET_HUANHUA = 50057;            //宠物幻化
    public const int ID_PET_EAT = 50058;                //宠物吞食
}
