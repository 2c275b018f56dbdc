/// <summary>
/// 功能开放id (FuncOpenControl.IsFuncOpen / GetFuncOpenState / GetLevelLimit / UILogic.SetFuncOpen).
/// One holder for the func-open ids the files name (callers name them flat: FuncOpen.X); no code fixes their values.
/// </summary>
public static class FuncOpen
{
    // 排行榜
    public const int FO_TOP_LIST = 2001;            // value not fixed by the code
    public const int FO_TOP_LIST_MORI = 2002;       // value not fixed by the code
    public const int FO_TOP_LIST_SHENGYU = 2003;    // value not fixed by the code
    public const int FO_BILL_ADD = 2004;            // value not fixed by the code
    // 角色
    public const int change_headframe = 2005;       // value not fixed by the code
    public const int ROLE_DESIGN = 2006;            // value not fixed by the code
    public const int QIHUN = 2007;                  // value not fixed by the code
    public const int MOJIE_LEVEL = 2008;            // value not fixed by the code
    // 女神 / 契约
    public const int NVSHEN = 2009;                 // value not fixed by the code
    public const int ADVANCED_GODDESS = 2010;       // value not fixed by the code
    public const int QiYue = 2011;                  // value not fixed by the code
    public const int XiQiQiangHua = 2012;           // value not fixed by the code
    // 龙 / 亚龙
    public const int YALONG = 2013;                 // value not fixed by the code
    public const int YALONG_TRAIN = 2014;           // value not fixed by the code
    public const int CROSS_MARKET = 2015;           // value not fixed by the code
    public const int DRAGON_JINGLIAN = 2016;        // value not fixed by the code
    public const int Dragon_Stamp = 2017;           // value not fixed by the code
    public const int tagTuJian = 2018;              // value not fixed by the code
    public const int tagTuJianDragon = 2019;        // value not fixed by the code
    // 装备
    public const int Equip = 2020;                  // value not fixed by the code
    public const int EQUIP_PLUGIN_STRONG = 2021;    // value not fixed by the code
    public const int EQUIP_PLUGIN_JINGLIAN = 2022;  // value not fixed by the code
    public const int AVATAR_QICHANG = 2023;         // value not fixed by the code
    public const int HUANWU_UPGRADE = 2024;         // value not fixed by the code
    public const int ZONGJI_UPGRADE = 2025;         // value not fixed by the code
    // 宠物
    public const int PetXianji = 2026;              // value not fixed by the code
    public const int Xianji = 2027;                 // value not fixed by the code
    public const int PetSpriteGuard_Sprint = 2028;  // value not fixed by the code
    public const int FUNCID_PET_HETI_USE_GOOUT = 2032;  // value not fixed by the code
    public const int FUNCID_PET_INTENSIFY = 2033;       // value not fixed by the code
    public const int FUNCID_PET_UPQUALITY = 2034;       // value not fixed by the code
    // 帮派 / 矿战
    public const int gang_battle_final = 2029;      // value not fixed by the code
    public const int gang_battle_new = 2030;        // value not fixed by the code
    public const int mineral_xuanshang = 2031;      // value not fixed by the code
    // 地下城 (undercroft)
    public const int htjc = 2100;                   // value not fixed by the code
    // 活动 / 充值 / 交易
    public const int TreeMessage = 2040;            // value not fixed by the code
    public const int TreeFund = 2041;               // value not fixed by the code
    public const int random_num_activity = 2042;    // value not fixed by the code
    public const int trade_buy = 2043;              // value not fixed by the code
    public const int tx_weixin_jubao = 2044;        // value not fixed by the code
    // 好友 (跨服加好友)
    public const int sk_cross = 2045;               // value not fixed by the code
}
