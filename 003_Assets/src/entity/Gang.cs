/*
 * Holds one gang's state: identity, level and experience, donation counters, applications, battle,
 * boss and dragon data, badge and master, and ranking fields. Several parts are untyped objects,
 * while arr_join_apply keeps join applications as GangJoinApply items.
 */
using System.Collections.Generic;

namespace entity
{
	public class Gang
	{
		public int id;

		public int type;

		public string unique_key;

		public string title;

		public int is_direct_join;

		public int level;

		public string notice;

		public int exp;

		public int upgrade_exp;

		public int fight_capacity;

		public int get_vip_reward_num;

		public int total_donate_equip_num;

		public int total_donate_gold_num;

		public int today_donate_equip_num;

		public int last_donate_equip_time;

		public object jiren_applys;

		public object join_applys;

		public int member_count;

		public object storage_log;

		public object boss_trigger_hours;

		public int valid;

		public int jf;

		public object battle_info;

		public object battle_log;

		public object battle_top;

		public object gang_war_boss;

		public object gang_boss;

		public object dragon;

		public int badge_id;

		public int is_rename;

		public int totem_cup_award_time;

		public List<GangJoinApply> arr_join_apply;

		public int member_max;

		public int index;

		public int is_join;

		public int master_cid;

		public string master_nick;

		public int enable_jiren;

		public int rank;

		public int join_time;

		public int dragon_level;

		/// <summary>
		/// Stored as a long, so values beyond the range of int fit.
		/// </summary>
		public long dragon_left_harm;
	}
}
