/*
 * Flat record of a pet's saved integer values: combat stats with their chaos and tchaos variants,
 * shenge data, position and growth.
 */
namespace entity
{
	public class ChPetSaveDbField
	{
		/// <summary>
		/// Fields follow no grouping, so the plain, chaos_ and tchaos_ versions of attack, luck,
		/// douzhi and kill_force are scattered; search by name, not by position.
		/// </summary>
		public int chaos_num;
		public int chaos_attack;
		public int max_attack;
		public int max_hp;
		public int id;
		public int shenge_id_hm;
		public int defence_phy;
		public int defence_magic;
		public int douzhi;
		public int luck;
		public int critical_hit;
		public int kill_force;
		public int parry;
		public int speed;
		public int tchaos_attack;
		public int tchaos_kill_force;
		public int huanhua_num;
		public int addi_harm_perc;
		public int chaos_kill_force;
		public int pet_id;
		public int used_hj_num;
		public int dodge;
		public int shenge_dress_orderbys;
		public int eat_pet_num;
		public int level;
		public int rune_special_effects;
		public int tchaos_addi_harm;
		public int chaos_is_replace;
		public int fight_capacity;
		public int reduce_harm_perc;
		public int addi_harm;
		public int chaos_addi_harm;
		public int reduce_harm;
		public int tchaos_douzhi;
		public int used_xo_num;
		public int min_attack;
		/// <summary>
		/// x, y and scene_id are ints, so any position kept here is whole-numbered.
		/// </summary>
		public int x;
		public int tchaos_luck;
		public int shenges;
		public int chaos_luck;
		public int y;
		public int scene_id;
		public int chaos_douzhi;
		
		//新增宠物碎片字段
		public int max_level;
		public int jieshu;
		public int exp;
	}
}
