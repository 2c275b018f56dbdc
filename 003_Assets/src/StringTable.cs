/// <summary>
/// 文字表: stringContainer 的每个成员是同名 Lang key 的文字 (格式串)
/// </summary>
public class StringTable
{
    public static readonly StringContainer stringContainer = new StringContainer();

    public class StringContainer
    {
        public string guide_buy_xltimes { get { return Lang.GetString("guide_buy_xltimes"); } }
        public string guide_item_price_xnum { get { return Lang.GetString("guide_item_price_xnum"); } }
    }
}
