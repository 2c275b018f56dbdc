// The child ids VoucherPanel reads from LifelongCardModel (the high-price card button): named by themselves.
public static class LifelongCardModel
{
    public const string HighPriceCardBtn = "HighPriceCardBtn";
}
