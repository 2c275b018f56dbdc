/*
 * Holds fixed scene ids, a buff id and a duration as constants, plus untyped per-instance settings
 * and static Hashtables shared by every instance.
 */
using System.Collections;
using entity;

namespace entity
{
	/// <summary>
	/// TianmoConfig
	/// </summary>
	public partial class TianmoConfig
	{
		public const int boss_war_boss_room_scene_id = 51013;
		public const int boss_war_pre_scene_id = 51098;
		public const int pre_scene_id = 51099;
		public const int boss_room_scene_id = 51000;
		public const int per_boss_hp_dec_perc = 0;
		public const int tianshen_buffer_id = 40000007;
		/// <summary>
		/// 1200 seconds is 20 minutes.
		/// </summary>
		public const int tianshen_duration_sec = 1200;
		/// <summary>
		/// These fields are typed object, so readers must cast each value to its real type before
		/// use.
		/// </summary>
		public object boss_war_lay2_scene_id;
		public object boss_war_lay2tdot_into_id;
		public object boss_harm_add_conf;
		public object baoxiangs_ver_conf;
		public object boss_war_tianshen_bossid2need_harms;
		public object child_game_id2mapserver_id;
		public object globaltianmo_init_equips;
		public object child_game_id2boss_sceneaoi_new;
		public object tianshen_bossid2need_harms;
		public object lay2scene_id;
		public object lay2tdot_into_id;
		/// <summary>
		/// Because these tables are static, one table serves all instances, and each stays null
		/// until some code assigns it.
		/// </summary>
		public static Hashtable reward_config;
		public static Hashtable child_game_id2boss_sceneaoi;
		public static Hashtable boss_war_reward_config;
		public static Hashtable boss_war_child_game_id2boss_sceneaoi;
		public object tianshen_open_boss_hp_percs;
	}
}
