/*
 * Horse definition: display and sound resources, evolve and fruit requirements, harm modifiers and
 * xunhua settings.
 */
using System.Collections;

namespace entity
{
	public class HorseBase
	{
		public int id;
		public int horse_sort_id;
		public string nick;
		public int res_id;
		public int music_id;
		public int body_model;
		public int catched_res_id;
		public int texiao_id;
		public int walk_music_id;
		public int evolve_lay_id;
		public int ch_level;
		/// <summary>
		/// Added and reduced harm are each stored as a pair of values, init and full.
		/// </summary>
		public int init_addi_harm;
		public int full_addi_harm;
		public int init_reduce_harm;
		public int full_reduce_harm;
		public int fruit_equip_id;
		public int eat_fruit_num;
		public int evolve_equip_num;
		public int evolve_equip_id;
		public float evolve_proba_param1;
		public float evolve_proba_param2;
		public float add_speed_perc;
		/// <summary>
		/// xunhua_rh_effect_values is an untyped Hashtable, so the key and value types depend on
		/// the code that fills it.
		/// </summary>
		public Hashtable xunhua_rh_effect_values;
		public int xunhua_max_lev;
	}
}
