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
    // the money bars of the activity, shop and trade panels: an add flag names the money it adds to
    MASK_ADD_GOLD = Gold,
    // moneys of those bars that MoneyType has no slot for: the bar shows no item for them; values not fixed by the code
    GE = 1 << 23,
    Gem = 1 << 24,
    BindGem = 1 << 25,
    BD_YINLIANG = 1 << 26,
    YLZB = 1 << 27,
    YLZB_BD = 1 << 28,
    FromBinding = 1 << 29,
    Money = 1 << 30,
};
