
/*
 * Holds one value per effect kind, named after the constants in EffectType, so a whole set of
 * effects can be carried as one object instead of a code-to-value map. Flat amounts are int fields
 * and most percentage amounts are double fields. Every field starts at zero, so an effect that was
 * never set reads as 0. The class has no logic, so whatever code fills or reads it decides how
 * values combine.
 */
namespace entity
{
	public class Effects
	{
		/// <summary>
		/// Field order does not follow the code order in EffectType, so look fields up by name and
		/// not by position.
		/// </summary>
		public int shenbei_small;

		public int wudi_taopao;

		/// <summary>
		/// Fields with a perc suffix are mostly double and can keep fractions. A value of 12.5
		/// stays 12.5 here, while an int field would need it rounded first.
		/// </summary>
		public double dodge_perc_bless_gold;

		public int yalong_buffer4;

		public int defence_phy_family;

		public double defence_phy_perc_family;

		public int speed;

		public int defence_magic_family;

		public double rd_harm_perc_target;

		public double suit_shenji_add_perc;

		public int shenji_kill_force_add;

		public double tf_fendan_harm_perc;

		public int giddiness;

		public int harm_target;

		public double addi_harm_perc_weak_add;

		public double hp_more_harm_perc_target;

		public int virus_clear;

		public double ts_harm_perc_target;

		public int bomb_add_harm;

		public double rd_harm_perc;

		public int giddiness_resist;

		public int sb_skill_level;

		public int attack_zhican;

		public double restore_max_hp_perc;

		public double defence_magic_perc;

		public double speed_perc;

		public double parry_fanji_attack_perc;

		public double kill_force_perc;

		public int wenzhang_fc_diff_harm;

		public int biansheng_bzzj;

		public int parry_bless_free;

		public int kill_force_bless_free;

		public double kill_add_hp_perc_or_relive;

		public double attack_perc;

		public int biansheng_appear;

		public int dec_harm_fix_buffers;

		public double harm_perc_nearby_player;

		public int wenzhang_add_hp_baoji;

		public int attack_bless_free;

		public double harm_perc_target_ever;

		public double reduce_harm_perc_weak_add;

		public double critical_hit_rate_perc;

		public double harm_perc_per_sec;

		public double lost_max_hp_perc;

		/// <summary>
		/// This field shares its name with code 0 in EffectType, and like every field here it
		/// defaults to 0.
		/// </summary>
		public int none_effect;

		public int luck_bless_free;

		public int score_buffer;

		public double addi_harm_value_perc;

		public double dodge_rate_perc;

		public int unique_effect;

		public int attack_family;

		public double parry_rate_perc;

		public int harm_target_inc_buff_multi;

		public int attack;

		public double parry_perc_bless_gold;

		public int harm;

		public double critical_hit_perc_family;

		public int seckill_touch_all;

		public int virus_ganran;

		public int critical_hit_bless_free;

		public int shensu;

		public int rune_no_dead;

		public double kill_force_perc_bless_gold;

		public int rune_maxharm_by_target_maxhp;

		public double attack_perc_only_master;

		public double luck_perc;

		public int chenmo_cannot_use_skill;

		public double defence_magic_perc_family;

		public double critical_hit_perc;

		public double luck_perc_bless_gold;

		public int virus_yizhi;

		public double rune_reduce_harm_perc;

		public double dodge_perc_family;

		public double douzhi_perc;

		public double parry_perc_family;

		public double attack_perc_bless_gold;

		public double shenji_hp_add_perc;

		public double defence_phy_perc;

		public double harm_perc_in_beast;

		public int shenbei_big;

		public int trap_add;

		public double zibao_multi_attack_perc;

		public int clear_all_buffer;

		public int parry_family;

		public int dodge_family;

		public double critical_hit_perc_bless_gold;

		public int zhongshan;

		public double parry_perc;

		public int score_multi;

		public int biansheng;

		public int junbei_small;

		public double harm_perc;

		public int dingshen;

		public int dodge_bless_free;

		public double min_attack_perc;

		public double harm_perc_target;

		public double reduce_harm_perc_dead;

		public int wudi_bianzhi;

		public double max_attack_perc;

		public int critical_hit_family;

		public int harm_restore;

		public int fengyin;

		public int wenzhang_reduce_min_harm;

		public double reduce_harm_value_perc;

		public int fanji_init_skill;

		public double bj_harm_perc_target;

		public int junbei_big;

		public int restore_hp_full_all_cen;

		public double harm_perc_target_super;

		public double max_hp_perc;

		public double wenzhang_hp_perc_low_add_harm;

		public int chenmo_resist;

		public double dodge_perc;

		public int kill_enemy_relive_wai_pet;

		public double addi_harm_perc_dead;

		public int max_hp;

		public int max_attack;

		public int min_attack;

		public int defence_phy;

		public int defence_magic;

		public int douzhi;

		public int critical_hit;

		public int dodge;

		public int parry;

		public int addi_harm;

		/// <summary>
		/// Unlike most perc fields, addi_harm_perc and reduce_harm_perc are int, as they are in
		/// EffectsForFight. They hold whole numbers only, so a fractional value must be converted
		/// before it is stored.
		/// </summary>
		public int addi_harm_perc;

		public int reduce_harm;

		public int reduce_harm_perc;

		public int kill_force;

		public int luck;

		/// <summary>
		/// These three shenji values are double here but float in EffectsExShenji, so copying them
		/// from this class into that one needs an explicit cast.
		/// </summary>
		public double shenji_lianji_add_harm_perc;

		public double shenji_bt_unit_add_harm_perc;

		public double shenji_good_buf_add_harm_perc;

		public double yq_js_1_perc;

		public double yq_js_2_perc;

		public double yq_js_3_perc;

		public double yq_js_4_perc;

		/// <summary>
		/// The four dragon values also exist as separate int fields on EffectsEx, with nothing
		/// linking the two copies.
		/// </summary>
		public int dragon_kai;

		public int dragon_xi;

		public int dragon_nilin;

		public int dragon_xue;
	}
}
