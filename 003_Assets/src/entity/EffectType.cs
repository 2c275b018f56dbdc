/*
 * Defines integer codes that name attribute and effect kinds as constants on EffectType, so other
 * code can compare an effect's numeric type against a symbolic name. The class holds no state and
 * runs no logic; it is only a table of fixed values. The codes are sparse and grouped by range:
 * flat attributes sit below 100, their percentage forms sit between 101 and 142, further attribute
 * variants run from 143 to 173, and a separate block starts at 301. Because const values are
 * compiled into their callers, changing a number here means rebuilding every assembly that
 * references it.
 */
namespace entity
{
	public class EffectType
	{
		/// <summary>
		/// Zero means no effect, which is also the default value of an unset int field.
		/// </summary>
		public const int none_effect = 0;

		public const int max_hp = 1;

		public const int max_attack = 2;

		public const int min_attack = 3;

		/// <summary>
		/// Codes 4 and 5 are unassigned, so the flat range cannot be walked as a contiguous
		/// sequence.
		/// </summary>
		public const int defence_phy = 6;

		public const int defence_magic = 7;

		public const int douzhi = 8;

		public const int critical_hit = 9;

		public const int dodge = 10;

		public const int parry = 11;

		public const int addi_harm = 20;

		public const int reduce_harm = 21;

		public const int kill_force = 22;

		public const int luck = 23;

		public const int speed = 30;

		public const int harm = 41;

		public const int attack = 42;

		/// <summary>
		/// Each percentage code from here to 142 is its flat code plus 100, so max_hp 1 becomes 101
		/// and speed 30 becomes 130. This constant is declared float, so an int effect code is
		/// converted to float when compared with it, and 101 still equals 101f.
		/// </summary>
		public const float max_hp_perc = 101f;

		public const int max_attack_perc = 102;

		public const int min_attack_perc = 103;

		public const int defence_phy_perc = 106;

		public const int defence_magic_perc = 107;

		public const int douzhi_perc = 108;

		public const int critical_hit_perc = 109;

		public const int dodge_perc = 110;

		public const int parry_perc = 111;

		/// <summary>
		/// Codes 112 and 113 have no flat counterpart at 12 and 13, and they are separate from
		/// addi_harm_perc and reduce_harm_perc, which follow the plus-100 rule from 20 and 21.
		/// </summary>
		public const int addi_harm_value_perc = 112;

		public const int reduce_harm_value_perc = 113;

		public const int addi_harm_perc = 120;

		public const int reduce_harm_perc = 121;

		public const int kill_force_perc = 122;

		public const int luck_perc = 123;

		public const int speed_perc = 130;

		public const int harm_perc = 141;

		/// <summary>
		/// This constant and the next are declared float like max_hp_perc, so an int code compared
		/// with them is converted to float first.
		/// </summary>
		public const float attack_perc = 142f;

		public const float attack_perc_only_master = 143f;

		/// <summary>
		/// From 146 onward the plus-100 rule no longer holds, and flat and percentage variants take
		/// consecutive numbers instead, for example attack_bless_free 146 and
		/// attack_perc_bless_gold 147.
		/// </summary>
		public const int attack_bless_free = 146;

		public const int attack_perc_bless_gold = 147;

		public const int kill_force_bless_free = 148;

		public const int kill_force_perc_bless_gold = 149;

		public const int critical_hit_bless_free = 150;

		public const int critical_hit_perc_bless_gold = 151;

		public const int parry_bless_free = 152;

		public const int parry_perc_bless_gold = 153;

		public const int dodge_bless_free = 154;

		public const int dodge_perc_bless_gold = 155;

		public const int luck_bless_free = 156;

		public const int luck_perc_bless_gold = 157;

		public const int attack_family = 158;

		public const int parry_family = 159;

		public const int dodge_family = 160;

		public const int critical_hit_family = 161;

		/// <summary>
		/// Code 162 is skipped between critical_hit_family and defence_magic_family.
		/// </summary>
		public const int defence_magic_family = 163;

		public const int defence_phy_family = 164;

		public const int parry_perc_family = 165;

		public const int dodge_perc_family = 166;

		public const int critical_hit_perc_family = 167;

		public const int defence_magic_perc_family = 168;

		public const int defence_phy_perc_family = 169;

		public const int addi_harm_perc_dead = 170;

		public const int reduce_harm_perc_dead = 171;

		public const int addi_harm_perc_weak_add = 172;

		public const int reduce_harm_perc_weak_add = 173;

		/// <summary>
		/// Codes 301 to 370 form a separate block in which 304 and 316 are unassigned.
		/// </summary>
		public const int harm_target = 301;

		public const int harm_perc_target = 302;

		public const int giddiness = 303;

		public const int fanji_init_skill = 305;

		public const int dingshen = 306;

		public const int biansheng = 307;

		public const int rd_harm_perc_target = 308;

		public const int rd_harm_perc = 309;

		public const int ts_harm_perc_target = 310;

		public const int bj_harm_perc_target = 311;

		public const int hp_more_harm_perc_target = 312;

		public const int critical_hit_rate_perc = 313;

		public const int parry_rate_perc = 314;

		public const int harm_target_inc_buff_multi = 315;

		public const int kill_add_hp_perc_or_relive = 317;

		public const int dodge_rate_perc = 318;

		public const int tf_fendan_harm_perc = 319;

		public const int harm_perc_in_beast = 320;

		public const int shensu = 321;

		public const int fengyin = 322;

		public const int seckill_touch_all = 323;

		public const int harm_perc_target_super = 324;

		public const int restore_hp_full_all_cen = 325;

		public const int wudi_taopao = 326;

		public const int score_multi = 327;

		public const int virus_ganran = 328;

		public const int virus_clear = 329;

		public const int virus_yizhi = 330;

		public const int sb_skill_level = 331;

		public const int rune_reduce_harm_perc = 332;

		public const int rune_maxharm_by_target_maxhp = 333;

		public const int rune_no_dead = 334;

		public const int shenji_lianji_add_harm_perc = 335;

		public const int shenji_bt_unit_add_harm_perc = 336;

		public const int shenji_good_buf_add_harm_perc = 337;

		public const int shenji_kill_force_add = 338;

		public const int shenji_hp_add_perc = 339;

		public const int giddiness_resist = 340;

		public const int chenmo_resist = 341;

		public const int suit_shenji_add_perc = 342;

		public const int kill_enemy_relive_wai_pet = 343;

		public const int harm_perc_target_ever = 344;

		public const int wenzhang_fc_diff_harm = 345;

		public const int wenzhang_reduce_min_harm = 346;

		public const int wenzhang_hp_perc_low_add_harm = 347;

		public const int wenzhang_add_hp_baoji = 348;

		public const int biansheng_appear = 349;

		public const int chenmo_cannot_use_skill = 350;

		public const int dec_harm_fix_buffers = 351;

		public const int wudi_bianzhi = 352;

		public const int harm_perc_nearby_player = 353;

		public const int harm_perc_per_sec = 354;

		public const int clear_all_buffer = 355;

		public const int biansheng_bzzj = 356;

		public const int yq_js_1_perc = 357;

		public const int yq_js_2_perc = 358;

		public const int yq_js_3_perc = 359;

		public const int yq_js_4_perc = 360;

		public const int score_buffer = 361;

		public const int unique_effect = 362;

		public const int yalong_buffer4 = 363;

		public const int shenbei_small = 364;

		public const int shenbei_big = 365;

		public const int junbei_small = 366;

		public const int junbei_big = 367;

		public const int attack_zhican = 368;

		public const int harm_restore = 369;

		public const int zhongshan = 370;

		/// <summary>
		/// The later blocks start at round offsets, 401 to 403, 451, 501 to 504 and 801 to 802,
		/// with wide gaps between them.
		/// </summary>
		public const int parry_fanji_attack_perc = 401;

		public const int zibao_multi_attack_perc = 402;

		public const int bomb_add_harm = 403;

		public const int trap_add = 451;

		public const int dragon_kai = 501;

		public const int dragon_xi = 502;

		public const int dragon_nilin = 503;

		public const int dragon_xue = 504;

		/// <summary>
		/// These are the highest codes in the table, so a range check that stops at 504 misses 801
		/// and 802.
		/// </summary>
		public const int lost_max_hp_perc = 801;

		public const int restore_max_hp_perc = 802;
	}
}
