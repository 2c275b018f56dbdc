internal enum MoneyMask
{
    None = 0,
    Gold = 1 << (int)MoneyType.Gold,
    Silver = 1 << (int)MoneyType.Silver,
    ZhanLi = 1 << (int)MoneyType.ZhanLi,
    Enery = 1 << (int)MoneyType.Enery,
    Naili = 1 << (int)MoneyType.Naili,
    ShouHun = 1 << (int)MoneyType.ShouHun,
    JunGong = 1 << (int)MoneyType.JunGong,
    Charge = 1 << (int)MoneyType.Charge,
    Honor = 1 << (int)MoneyType.Honor,
    Score = 1 << (int)MoneyType.Score,
    BindGold = 1 << (int)MoneyType.BindGold,
    LongJing = 1 << (int)MoneyType.LongJing,
    XingDongLi = 1 << (int)MoneyType.XingDongLi,
    // money bar of the hero's own panels (daily tasks); value not fixed by the code
    MYHERO = Gold | Silver,
    // other spellings of the same bits
    GOLD = Gold,
    MONEY_MASK_GOLD = Gold,
    MONEY_MASK_SILVER = Silver,
    MONEY_MASK_BTIGOLD = BindGold,
    // every money of the bar
    All = (1 << (int)MoneyType.COUNT) - 1,
    // moneys that MoneyType has no slot for: the bar shows no item for them; values not fixed by the code
    DIAMOND = 1 << 13,
    COUNT = 1 << 14,
    TIMES = 1 << 15,
    ULTRAWAR = 1 << 16,
    Coin = 1 << 17,
    COIN = Coin,
    Junfeng = 1 << 18,
    MedolJade = 1 << 19,
    Yuanbao = 1 << 20,
    BindYuanbao = 1 << 21,
    Bind = 1 << 22,
};
