/*
 * Holds one gang's stored record as plain public fields with no methods or checks, so every value
 * is kept exactly as it was set.
 */
namespace entity
{
	public class GangForDB
	{
		public int today_donate_equip_num;
		public int totem_cup_award_time;
		public int id;
		public string notice;
		public int badge_id;
		public int total_donate_gold_num;
		public int type;
		public int get_vip_reward_num;
		public int member_count;
		/// <summary>
		/// Fields typed object, such as this one, have no static shape, so code that reads them
		/// must cast them or test their run-time type first.
		/// </summary>
		public object storage_log;
		public int last_donate_equip_time;
		public object battle_log;
		public string title;
		public object join_applys;
		public int fight_capacity;
		public int total_donate_equip_num;
		public object battle_top;
		public int is_rename;
		public int jf;
		public int upgrade_exp;
		public int valid;
		public int exp;
		public object gang_boss;
		public int is_direct_join;
		public object battle_info;
		public int level;
		public object dragon;
		public object gang_war_boss;
		public object jiren_applys;
		public object boss_trigger_hours;
		public string unique_key;
	}
}
