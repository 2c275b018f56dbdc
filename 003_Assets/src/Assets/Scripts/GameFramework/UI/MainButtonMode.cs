using System;

/// <summary>
/// 主界面按钮模式
/// </summary>
[Flags]
public enum MainButtonMode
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

    // other spellings of the same buttons
    Back = Leave,
    PK = RedName,
    // buttons of the gang / treasure scenes; values not fixed by the code
    Team = 1 << 8,
    Bag = 1 << 9,
    MainSecondBg = 1 << 13,
    MainClock = 1 << 14,
    BESTTEAM = 1 << 15,
    CALL_TO_ATTACK = 1 << 16,
    DESTORY = 1 << 17,
    BtnMode_xunlong = 1 << 18,
};
