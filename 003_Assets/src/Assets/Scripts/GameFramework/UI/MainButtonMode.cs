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

    // buttons the scene behaviours of the PvE scenes ask for (no button bar of this client shows them); 32 bits were not enough
    Common = 1L << 32, // value not fixed by the code
    RoleInfo = 1L << 33, // value not fixed by the code
    FightBag = 1L << 34, // value not fixed by the code
    NPC = 1L << 35, // value not fixed by the code
    PK = 1L << 36, // value not fixed by the code
    Bag = 1L << 37, // value not fixed by the code
    HideLeader = 1L << 38, // value not fixed by the code
    ShowBack = 1L << 39, // value not fixed by the code
    Skill = 1L << 40, // value not fixed by the code
    BasicAtk = 1L << 41, // value not fixed by the code
    Release = 1L << 42, // value not fixed by the code
    ReturnHome = 1L << 43, // value not fixed by the code
    ForceMove = 1L << 44, // value not fixed by the code
    WayPoint = 1L << 45, // value not fixed by the code
    fighting_base = 1L << 46, // value not fixed by the code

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
