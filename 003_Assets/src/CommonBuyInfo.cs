/*
 * Plain data holder with two public string fields and an item id.
 */
using System.Runtime.CompilerServices;

#pragma warning disable 1591


public class CommonBuyInfo
{
    public string MoneyDesc;
    public string GetItemDesc;
    // 物品id
    public int itemid;
}
