/*
 * Holds one gang member as public fields; it has every field of GangMemberForDB plus is_online,
 * slave_type, fight_pet_id, heti_pet_ids and gcid.
 */
using System.Collections;

namespace entity
{
	public class GangMember
	{
		public int id;
		/// <summary>
		/// player_id is uint here but int in GangMemberForDB, so copying it between the two needs
		/// an explicit conversion.
		/// </summary>
		public uint player_id;
		public string unique_key;
		public int gender;
		public string nick;
		public int level;
		public int prof;
		public int vip;
		public int contribute;
		public int top_fight_capacity;
		public int total_donate_equip_num;
		public int total_donate_gold_num;
		public int today_donate_gold_num;
		public int last_donate_gold_time;
		public int gang_id;
		public int gang_job;
		public int quit_time;
		public int logout_time;
		/// <summary>
		/// Hashtable and ArrayList fields are untyped, so each key, value or element read from them
		/// must be cast.
		/// </summary>
		public Hashtable skills;
		public string storages;
		public string created;
		public object battle_info;
		public int dragon_award_level;
		public int wipe_totem_cup_title_id;
		public int wipe_totem_cup_time;
		public int head_id;
		public int head_frame_id;
		public int is_online;
		public int slave_type;
		public int fight_pet_id;
		public ArrayList heti_pet_ids;
		public ulong gcid;
	}
}
