using System;

/// <summary>
/// 主界面按钮模式
/// </summary>
[Flags]
public enum MainButtonMode : long
{
    //安全按钮
    SafeMode                = 1 << 0,
    // 点击切换PK模式
    RedName                 = 1 << 1,
    //觉醒装备按钮
    JueWei                  = 1 << 2,
    //Vip按钮
    Vip                     = 1 << 3,
    //防沉迷
    AntiAddiction           = 1 << 4,
    //变强按钮
    BianQiang               = 1 << 5,
    //变强备用
    BianQiang_reserve       = 1 << 6,
    //占卜按钮
    ZhanBu                  = 1 << 7,
    // 离开按钮
    Leave                   = 1 << 10,
    //帮助按钮
    Help                    = 1 << 11,
    //随机传送按钮
    Randmap                 = 1 << 12,

    //主角奖励图标
    Reward = 1 << 20,

    //自动托管
    AutoPlay = 1 << 21,

    //占卜按钮
    Occupy = 1 << 22,

    //采集按钮
    Collect = 1 << 23,

    //挖掘按钮
    Dig = 1 << 24,

    //广播聊天
    VoiceWorld = 1 << 25,

    //帮派聊天
    VoiceGang = 1 << 26,

    //全部聊天
    VoicePkall = 1 << 27,

    //悟道红包
    VoiceHongBao = 1 << 28,

    // 各场景 GetMainButtonMode 用到的其余按钮; value not fixed by the code
    Common = 1L << 8,
    RoleInfo = 1L << 9,             // 角色信息
    FightBag = 1L << 13,
    NPC = 1L << 14,
    fighting_base = 1L << 15,
    Skill = 1L << 16,               // 技能
    BasicAtk = 1L << 17,            // 普通攻击
    Release = 1L << 18,
    ForceMove = 1L << 19,
    WayPoint = 1L << 29,
    ReturnHome = 1L << 30,          // 回城
    Bag = 1L << 32,                 // 背包
    HideLeader = 1L << 33,
    ShowBack = 1L << 34,
    Team = 1L << 37,                // 队伍
    MainSecondBg = 1L << 38,
    MainClock = 1L << 39,
    BESTTEAM = 1L << 40,
    CALL_TO_ATTACK = 1L << 41,
    DESTORY = 1L << 42,
    Task = 1L << 43,                // 任务
    WorldMap = 1L << 44,            // 世界地图
    Guild = 1L << 45,               // 帮派
    Setting = 1L << 46,             // 设置
    AARENA_PLAT_TREE = 1L << 47,
    Chat = 1L << 48,                // 聊天
    Item = 1L << 49,                // 物品
    MoneyPanel = 1L << 50,
    MainUIMoneyMore = 1L << 51,
    RankList = 1L << 52,            // 排行榜

    None                    = 0,
    //主城 需要领奖图标和聊天
    MainCity                = Reward | RedName | JueWei | Vip | AntiAddiction | BianQiang | ZhanBu,

    //////////////////////////////////////////////////////////////////////////
    //: 组合
    //: 左上角
    _Combine_TopLeft        = SafeMode | RedName | JueWei,
    //:左上角第二排
    _Combine_TopLeft2       = BianQiang | BianQiang_reserve,
    //: 右上角
    _Combine_TopRight       = Leave | Help,
    //: 右边玩法
    _Combine_RightSide      = Reward | AutoPlay,
    //: 聊天界面
    _Combine_Voice = VoicePkall | VoiceGang | VoiceWorld | VoiceHongBao,
};
