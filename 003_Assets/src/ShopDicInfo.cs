/*
 * Groups ChShopBuyCntObj records by integer key, with shop type and update time.
 */
using System.Collections.Generic;
using entity;

public class ShopDicInfo
{
    /// <summary>
    /// Starts as an empty dictionary rather than null.
    /// </summary>
    public Dictionary<int, ChShopBuyCntObj> items = new Dictionary<int, ChShopBuyCntObj>();
    public long updatetime;
    public int shoptype;
}
