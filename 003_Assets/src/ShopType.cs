/// <summary>
/// 充值商城物品的 sort_id (VoucherMall.sort_id): 时装月卡
/// </summary>
public enum ShopType
{
    ShopType_YueShiZhuang = 11,     // value not fixed by the code
}
