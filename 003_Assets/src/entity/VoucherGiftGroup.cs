/*
 * Holds one voucher gift group row: level and VIP bounds, two conditions, a voucher amount for
 * each platform, and free and voucher item lists. The two ArrayList fields have no element type
 * and stay null until assigned.
 */
namespace entity
{
	using System.Collections;

	public class VoucherGiftGroup
	{
		public int id;
		public int res_id;
		public int sort_id;
		public string title;
		public int level_begin;
		public int level_end;
		public int vip_begin;
		public int vip_end;
		public int func_id;
		public int cond1;
		public int cond2;
		public int duration;
		public ArrayList voucher_equips;
		public ArrayList free_equips;
		public int voucher_amount;
		public int order_coins;
		public int voucher_amount_ios;
		public int voucher_amount_huawei;
		public string ext_value1;
		public string intro;
	}
}
