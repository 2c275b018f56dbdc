/*
 * Plain record for one item within an activity, linked to it by activity_id, holding level bounds,
 * exchange conditions, reward equips, limits and time windows, with no behaviour of its own.
 */
using System.Collections.Generic;

namespace entity
{
	public class OpeActivityItem
	{
		public int id;
		public int activity_id;
		public int activity_sort_id;
		public int activity_item_sort_id = 0;
		public int order_by = 0;
		public int opeact_time_type;
		public int character_level_min;
		public int character_level_max;
		public int exchange_cond_sort_id = 0;
		public int exchange_special_cond_sort_id = 0;
		public int exchange_reward_sort_id;
		public int special_limit_min = 0;
		public int special_limit_max = 0;
		public int consume_num = 0;
		public int charge_num;
		/// <summary>
		/// Each list of equipment ids and counts is kept as one string, unlike the typed
		/// List&lt;EquipItem&gt; in c__reward_equips.
		/// </summary>
		public string need_equip_ids;
		public string need_equip_nums;
		public string band_account_pids;
		public int ext_value1 = 0;
		public int ext_value2 = 0;
		public int ext_value3 = 0;
		public string ext_value4;
		public string ext_value5;
		public string ext_value6;
		/// <summary>
		/// Non-generic Hashtables, so keys and values are untyped objects that need casting on
		/// read.
		/// </summary>
		public System.Collections.Hashtable fix_ext_value;
		public System.Collections.Hashtable fix_ext_value4;
		public int is_early_show = 0;
		public int is_no_redflag = 0;
		public int pre_act_item_id = 0;
		public int is_limit_lev_show = 0;
		public string reward_equip_ids;
		public string reward_equip_nums;
		public string rand_reward_equips;
		/// <summary>
		/// Typed lists stored next to the string reward fields above; this class does not fill them
		/// from those strings.
		/// </summary>
		public List<EquipItem> c__reward_equips;
		public List<LuckGoddessConf> c__luck_goddess_confs;
		public List<LuckGoddessConf> c__luck_goddess_ex_confs;
		public int get_ch_num = 0;
		public int eday_exh_times = 0;
		public int act_exh_times = 0;
		public int is_input_num = 0;
		public int vip_limit;
		/// <summary>
		/// String date-times kept beside the int time fields below; the two forms are separate
		/// fields with no link kept here.
		/// </summary>
		public string start_datetime;
		public string end_datetime;
		public int voucher_etime_offset_day = 0;
		public int c__voucher_stime;
		public int c__voucher_etime;
		public int c__stime_sec;
		public int c__etime_sec;
		public int c__reach_etime_sec;
		public int reach_edtime_offset = 0;
		public string title;
		public string intro;
		public string created;
		public string updated;
	}
}
