/*
 * Holds a gang member's stored record; it is GangMember's field set minus five fields, with skills
 * typed as object and player_id as int.
 */
namespace entity
{
	public class GangMemberForDB
	{
		public int last_donate_gold_time;
		public int wipe_totem_cup_time;
		public object battle_info;
		public int gang_job;
		public int total_donate_equip_num;
		public int wipe_totem_cup_title_id;
		public int contribute;
		public string created;
		public int logout_time;
		public int total_donate_gold_num;
		public string storages;
		public int vip;
		/// <summary>
		/// skills is object here but Hashtable in GangMember, so moving it across needs a cast,
		/// which throws at run time if the value is of another type.
		/// </summary>
		public object skills;
		public string unique_key;
		public int player_id;
		public int head_id;
		public int gang_id;
		public int top_fight_capacity;
		public int quit_time;
		public int head_frame_id;
		public int today_donate_gold_num;
		public int dragon_award_level;
		public string nick;
		public int gender;
		public int level;
		public int prof;
		public int id;
	}
}
