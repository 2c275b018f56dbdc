/*
 * Trade limits and sale costs. The lost-gold value is a float fraction, so 0.1f of a 250 gold sale
 * is 25.
 */
using UnityEngine;

namespace entity
{
    public class TradeDefs
	{
		public const int MAX_TRADE_PACKAGE_SIZE = 8;
		public const int TRADE_MALL_PAGE_SIZE = 10;
		public const int TRADE_MALL_SALE_HOUR = 24;
		public const float TRADE_SALE_LOST_GOLD_PERCENT = 0.1f;
		public const int TRADE_SALE_LOST_SILVER_NUM = 5000;
		public const int TRADE_TYPE_ID_EXP_EQUIP     = 11; //经验装备交易类型ID
	}
}
