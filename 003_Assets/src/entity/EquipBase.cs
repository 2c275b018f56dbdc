/*
 * Describes one equipment or item template as a plain record of public fields, with no methods or
 * validation. Scalar settings use int, float and string, while keyed or listed data uses the
 * untyped Hashtable and ArrayList brought in by this using, so readers must cast every key and
 * value. EquipBSBase, EquipBWBase and EquipCBBase derive from it without adding fields. Reference
 * fields stay null and numeric fields stay zero until something assigns them.
 */
using System.Collections;

namespace entity
{
	public class EquipBase
	{
		public int id;

		public int equip_sort_id;

		public int sub_sort_id;

		public string title;

		public int stack_num;

		public string res_id;

		public int pic_id;

		public int res_direction_y;

		public float model_times;

		public float gs_model_times;

		public int prof;

		public int is_bind;

		public int is_recycle;

		public int sale_price;

		public int quality;

		public int package_type;

		public int rank_weight;

		public int gang_storage_price;

		public int aptitude;

		public int juewei_level;

		public int is_bc_opened;

		public int is_bc_gift;

		public string intro;

		public int is_use;

		public int is_use_batch;

		public int is_use_when_get;

		public int use_max_num;

		public int ch_level;

		public int ch_level_max;

		public int trade_max_price;

		public int trade_min_price;

		public int jp_trade_max_price;

		public int jp_trade_min_price;

		public int ru_trade_max_price;

		public int ru_trade_min_price;

		public int function_type;

		public int function_value1;

		/// <summary>
		/// Unlike the int function_value1, this is an untyped Hashtable, so the reader must cast
		/// its keys and values.
		/// </summary>
		public Hashtable function_value2;

		public int useful_time;

		public int en_open_countdown_time;

		public float rebate_rate;

		public int chip_mix_eid;

		public int baowu_equip_id;

		public int baowu_chip_orderby;

		public int open_function_id;

		public int present_limit;

		public int gift_exchange_limit;

		public int base_exp;

		public Hashtable base_effect_values;

		/// <summary>
		/// This is the only effect collection held as an ArrayList, so it is read by index rather
		/// than by key like the Hashtable fields around it.
		/// </summary>
		public ArrayList addi_effect_values;

		public Hashtable grow_values;

		public int suit_id;

		public Hashtable need_chips;

		public int add_pet_exp;

		/// <summary>
		/// This int array stays null until assigned, so it needs a null check before indexing.
		/// </summary>
		public int[] figure_list;

		public Hashtable level_addi_effect_values;

		public int max_level;

		public int bw_base_exp;

		public string fate_title;

		public Hashtable need_baowu_chip_ids;

		public int is_normal_zb;

		public int jewel_level;

		public int jewel_value;

		public int jewel_value2;

		public int ext_fight_capacity;

		public int goddess_base_id;

		public int pet_base_id;

		public int need_chip_num;

		public int spirit_sort_id;

		public int spirit_main_num;

		public int spirit_effect_id;

		public int spirit_pic_id;

		public int rich_text;

		public int tstar_pet_sort_id;

		public Hashtable tstar_addi_effect_values;

		public int rune_uplev_x_add_addi;

		public string rune_sub_fix_effect_type;

		public Hashtable rune_addi_default_effect_types;

		public int rune_addi_default_effect_num;

		public int horse_skin_parent_eid;

		public int show_partical_id;

		public Hashtable shenji;

		public int add_ring_exp;

		public int wing_useful_time;

		public int fashion_hair_num;

		public int cloth_color_num;
	}
}
