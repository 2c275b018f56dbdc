/*
 * Data-only records for the transformation feature: a base entry with four equip ids, two skill
 * ids and skill lists, per-level equipment upgrades, skill levels, and skill upgrades that name
 * four equipment levels.
 */
using System.Collections;

namespace entity
{
	//DB 1
	//神兽幻影变身数据库 entity
	public class BianshenBase 
	{
		public int id; 
		public string title;
		public int suit_id;
		public int prof;
		public int equip_id_1;
		public int equip_id_2;
		public int equip_id_3;
		public int equip_id_4;
		public int skill_id_1;
		public int skill_id_2;
		/// <summary>
		/// This field is a typed int array, while the two lists after it are untyped ArrayLists.
		/// </summary>
		public int[] skills_bianshen;
		public ArrayList skills_after_bianshen;
		public ArrayList addi_effects_after_bianshen;
	}
	
	//神兽幻影变身数据库 entity
	//DB 2
	public class BianshenEquipUpgrade 
	{
		public int id; 
		public int equip_id;
		public int level;
		/// <summary>
		/// Both Hashtables are untyped, so readers must cast their keys and values.
		/// </summary>
		public Hashtable upgrade_equips;
		public Hashtable total_effect_values;
	}
	
	//神兽幻影变身数据库 entity
	public class BianshenSkill  
	{
		public int id; 
		public int level;
	}
	
	//神兽幻影变身数据库 entity
	// DB 3
	public class BianshenSkillUpgrade
	{
		public int id;
		public int skill_id;
		public int level;
		/// <summary>
		/// These four level fields match the four equip_id fields of BianshenBase in count.
		/// </summary>
		public int equip_1_level;
		public int equip_2_level;
		public int equip_3_level;
		public int equip_4_level;
		public Hashtable upgrade_equips;
		public int fight_capacity;
	}
}
