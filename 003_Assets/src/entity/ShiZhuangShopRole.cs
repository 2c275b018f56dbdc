/*
 * Per-role record with an untyped had_buy_items, buy_month_card_time and buy_times.
 */
namespace entity
{
    public class ShiZhuangShopRole
    {
        public object had_buy_items;
        public int buy_month_card_time;
        public int buy_times;
    }
}
