/*
 * Describes one goddess config entry; most of its effect and cost tables are untyped Hashtables,
 * and skills is an int array.
 */
using System.Collections;

namespace entity
{
	public class GoddessBase
	{
		public int id;
		public string goddess_nick;
		public int quality;
		public int pic_id;
		public int source_2d;
		public int source_3d;
		public int love_equip;
		public string intro;
		public int sound_id;
		public int partical_id;
		public string get_way_desc;
		public Hashtable base_effect_values;
		public Hashtable jj_effect_values;
		/// <summary>
		/// max_level is set per entry and is separate from GoddessDefs.GODDESS_MAX_LEVEL; nothing
		/// here keeps the two equal.
		/// </summary>
		public int max_level;
		public int jj_chip_equip_id;
		public Hashtable jj_chip_nums;
		public int jj_equip_id;
		public Hashtable jj_equip_nums;
		public int shouhun_num;
		public int order_by;
		public int horse_id;
		public int mihui_equip_id;
		public Hashtable mihui_jiesuo_cond;
		public int mihui_free;
		public int mihui_times_max;
		public int[] skills;
		public Hashtable jj_skill_levels;
	}
}
