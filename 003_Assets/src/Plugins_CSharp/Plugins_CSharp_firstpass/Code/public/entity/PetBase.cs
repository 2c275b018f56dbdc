/*
 * Plain data record for one pet's base row: identity, integer starting stats, float growth values
 * and several ArrayList and Hashtable fields. Nothing here fills or checks the fields, so the
 * collection fields start as null. Their element types are set only by whatever code assigns them.
 */
using System.Collections;

namespace entity
{
	public class PetBase
	{
		public int id;

		public int sort_id;

		public string nick;

		public int res_id;

		public int pic_id;

		public int quality;

		public int aptitude;

		public int prof;

		public int max_star;

		public float body_size;

		public int max_level;

		public int fight_capacity;

		public int init_min_attack;

		public int init_max_attack;

		public int init_defence_phy;

		public int init_defence_magic;

		public int init_max_hp;

		public int init_douzhi;

		public int init_critical_hit;

		public int init_dodge;

		public int init_parry;

		public int init_luck;

		public float init_grow_min_attack;

		public float init_grow_max_attack;

		public float init_grow_defence_phy;

		public float init_grow_defence_magic;

		public float init_grow_max_hp;

		public int skill_id;

		public int add_star;

		public int shouhun_num;

		public int[] add_kill_forces;

		public int huanhua_need_pet_id;

		public ArrayList huanhua_pet_nums;

		public ArrayList huanhua_xo_nums;

		public ArrayList huanhua_hj_nums;

		public ArrayList huanhua_addi_effects;

		/// <summary>
		/// Hashtable keys and values come back as object, so readers need casts that match whatever
		/// was stored.
		/// </summary>
		public Hashtable huanhua_tianfu_ids;

		public ArrayList fate_pet_effects;

		public ArrayList fate_addi_effect;

		public int tujian_order_by;

		public string intro;
	}
}
