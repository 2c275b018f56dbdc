/*
 * Fixed values for the mall: purchase limit types, sort id range, buy cap, memo text and an expiry
 * of 60 seconds.
 */
namespace entity
{
    public class MallDefs
    {
        public const string MALL_BUY_USE_GOLD_MEMO = "商城购买";
        /// <summary>
        /// The limit types run not limited 0, forever 1 and per day 2.
        /// </summary>
        public const int MALL_LIMIT_BUY_DAY = 2;
        public const int MALL_LIMIT_BUY_FOREVER = 1;
        public const int MALL_LIMIT_BUY_NOT = 0;
        /// <summary>
        /// 0x270f is 9999 in decimal.
        /// </summary>
        public const int MALL_MAX_BUY_NUM = 0x270f;
        /// <summary>
        /// MIN and MAX bound the sort ids to 1 through 3, which covers SIMPLE, VIP and
        /// VOUCHER_GOLD.
        /// </summary>
        public const int MALL_SORT_ID_MAX = 3;
        public const int MALL_SORT_ID_MIN = 1;
        public const int MALL_SORT_ID_SIMPLE = 1;
        public const int MALL_SORT_ID_VIP = 2;
        public const int MALL_SORT_ID_VOUCHER_GOLD = 3;
        public const int PRE_MALL_BUY_EXPIRE_SEC = 60;
    }
}
