/// <summary>
/// 功能开放id (FuncOpenControl.IsFuncOpen / GetFuncOpenState / GetLevelLimit / UILogic.SetFuncOpen).
/// One holder for the func-open ids the files name (callers name them flat: FuncOpen.X); no code fixes their values.
/// The guessed values stay below 1024 (FuncOpenModel keeps the infos in an array of 1024 by id) and above the ids of
/// entity.OpenFuncDefs.
/// </summary>
public static class FuncOpen
{
    // 排行榜
    public const int FO_TOP_LIST = 901;            // value not fixed by the code
    public const int FO_TOP_LIST_MORI = 902;       // value not fixed by the code
    public const int FO_TOP_LIST_SHENGYU = 903;    // value not fixed by the code
    public const int FO_BILL_ADD = 904;            // value not fixed by the code
    // 角色
    public const int change_headframe = 905;       // value not fixed by the code
    public const int ROLE_DESIGN = 906;            // value not fixed by the code
    public const int QIHUN = 907;                  // value not fixed by the code
    public const int MOJIE_LEVEL = 908;            // value not fixed by the code
    // 女神 / 契约
    public const int NVSHEN = entity.OpenFuncDefs.ID_FOR_NVSHENG; // 女神 (GoddessModel: IsFuncOpen(32))
    public const int ADVANCED_GODDESS = 910;       // value not fixed by the code
    public const int QiYue = 911;                  // value not fixed by the code
    public const int XiQiQiangHua = 912;           // value not fixed by the code
    // 龙 / 亚龙
    public const int YALONG = 913;                 // value not fixed by the code
    public const int YALONG_TRAIN = 914;           // value not fixed by the code
    public const int CROSS_MARKET = 915;           // value not fixed by the code
    public const int DRAGON_JINGLIAN = 916;        // value not fixed by the code
    public const int Dragon_Stamp = 917;           // value not fixed by the code
    public const int tagTuJian = 918;              // value not fixed by the code
    public const int tagTuJianDragon = 919;        // value not fixed by the code
    // 装备
    public const int Equip = 920;                  // value not fixed by the code
    public const int EQUIP_PLUGIN_STRONG = 921;    // value not fixed by the code
    public const int EQUIP_PLUGIN_JINGLIAN = 922;  // value not fixed by the code
    public const int AVATAR_QICHANG = 923;         // value not fixed by the code
    public const int HUANWU_UPGRADE = 924;         // value not fixed by the code
    public const int ZONGJI_UPGRADE = 925;         // value not fixed by the code
    // 宠物
    public const int PetXianji = 926;              // value not fixed by the code
    public const int Xianji = entity.OpenFuncDefs.ID_FOR_XIANJI; // DailyTaskControl.GotoFunction: 68 opens the xianji panel
    public const int PetSpriteGuard_Sprint = 928;  // value not fixed by the code
    public const int FUNCID_PET_HETI_USE_GOOUT = 932;  // value not fixed by the code
    public const int FUNCID_PET_INTENSIFY = 933;       // value not fixed by the code
    public const int FUNCID_PET_UPQUALITY = 934;       // value not fixed by the code
    // 帮派 / 矿战
    public const int gang_battle_final = 929;      // value not fixed by the code
    public const int gang_battle_new = 930;        // value not fixed by the code
    public const int mineral_xuanshang = 931;      // value not fixed by the code
    // 地下城 (undercroft)
    public const int htjc = 1000;                   // value not fixed by the code
    // 活动 / 充值 / 交易
    public const int TreeMessage = 940;            // value not fixed by the code
    public const int TreeFund = 941;               // value not fixed by the code
    public const int random_num_activity = 942;    // value not fixed by the code
    public const int trade_buy = 943;              // value not fixed by the code
    public const int tx_weixin_jubao = 944;        // value not fixed by the code
    // 好友 (跨服加好友)
    public const int sk_cross = 945;               // value not fixed by the code
    // 设置
    public const int ActivationCodeIOSSettingBtn = 946; // iOS 设置界面的激活码按钮; value not fixed by the code
}
