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
    MYHERO = Gold | Silver
};
