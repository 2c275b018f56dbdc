using System.Collections.Generic;
using entity;

public class ShopDicInfo
{
    public Dictionary<int, ChShopBuyCntObj> items;
    public long updatetime;
    public int shoptype;
}
