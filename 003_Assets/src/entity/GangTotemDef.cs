/*
 * Defines totem constants: types 1 to 5, a cutoff time string, list sizes and a three-step cup
 * award state.
 */
namespace entity
{
	public class GangTotemDef
	{
		public const int GANG_TOTEM_TYPE_BEGIN = 1;
		public const int GANG_TOTEM_TYPE_EQUIP = 1;
		public const int GANG_TOTEM_TYPE_PET = 2;
		public const int GANG_TOTEM_TYPE_HORSE = 3;
		public const int GANG_TOTEM_TYPE_DRAGON = 4;
		public const int GANG_TOTEM_TYPE_SHENBIN = 5;
		public const int GANG_TOTEM_TYPE_END = 5;
		/// <summary>
		/// The value is written in hours:minutes:seconds form.
		/// </summary>
		public const string GANG_TOTEM_NO_REGISTER_TIME_END = "23:30:00";
		public const int GANG_TOTEM_TOPLIST_NUM = 30;
		public const int GANG_TOTEM_CUP_WIPE_TOPLIST_NUM = 5;
		/// <summary>
		/// The states run 0, 1 and 2, from none through waiting to done.
		/// </summary>
		public const int GANG_TOTEM_CUP_AWARD_STATE_NONE = 0;
		public const int GANG_TOTEM_CUP_AWARD_STATE_WAITING = 1;
		public const int GANG_TOTEM_CUP_AWARD_STATE_DONE = 2;
		public const int GANG_TOTEM_CUP_AWARD_WEEK = 0;
		public const int GANG_TOTEM_CUP_WIPE_TITLE_EXP_DAY = 7;

		/// <summary>
		/// Unlike the constants, these two are instance fields, so they need a GangTotemDef object
		/// and are null until set.
		/// </summary>
		public	object	open_level;
		public	object	rank_config;
	}
}
