/*
 * Describes one gift; level, vip, day and open_day each come as a begin and end pair, and three
 * separate voucher amount fields sit beside order_coins.
 */
using System.Collections;

namespace entity
{
	public class GiftBase
	{
		public int id;
		public int sort_id;
		public string title;
		public int award_type;
		public int progress_id;
		public int func_id;
		public int level_begin;
		public int level_end;
		public int vip_begin;
		public int vip_end;
		public int day_begin;
		public int day_end;
		public int open_day_begin;
		public int open_day_end;
		public ArrayList equips;
		public int voucher_amount;
		public int order_coins;
		public int voucher_amount_ios;
		public int voucher_amount_huawei;
		public string ext_value1;
		public string intro;
	}
}
