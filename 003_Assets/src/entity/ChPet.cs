using System.Collections.Generic;

namespace entity
{
	// 角色的宠物 (服务器的 PackChPet.ChPet 按同名字段复制进来)
	public class ChPet
	{
		// ChPetSaveDbField
		public int id;
		public int pet_id;
		public int level;
		public int max_level;
		public int star;
		public int exp;
		public int jieshu;
		public int eat_pet_num;
		public int huanhua_num;
		public int used_xo_num;
		public int used_hj_num;
		public int fight_capacity;
		public long max_hp;
		public int max_attack;
		public int min_attack;
		public int defence_phy;
		public int defence_magic;
		public int douzhi;
		public int luck;
		public int critical_hit;
		public int kill_force;
		public int parry;
		public int dodge;
		public float speed;
		public int addi_harm;
		public int addi_harm_perc;
		public int reduce_harm;
		public int reduce_harm_perc;
		public int chaos_num;
		public int chaos_is_replace;
		public int chaos_attack;
		public int chaos_kill_force;
		public int chaos_addi_harm;
		public int chaos_luck;
		public int chaos_douzhi;
		public int tchaos_attack;
		public int tchaos_kill_force;
		public int tchaos_addi_harm;
		public int tchaos_luck;
		public int tchaos_douzhi;
		public int shenge_id_hm;
		public Dictionary<int, ChPetShengeItem> shenges = new Dictionary<int, ChPetShengeItem>();
		public List<int> shenge_dress_orderbys = new List<int>() { 0, 0, 0 };
		public PetEffectsEx rune_special_effects = new PetEffectsEx();
		public int x;
		public int y;
		public int scene_id;

		// ChPetNoSaveDbField
		public long hp;
		public int body_size;

		// 客户端: 在出战/合体栏的位置 (0 出战, 1/2 合体)
		public int client_in_bar_id;
	}
}
