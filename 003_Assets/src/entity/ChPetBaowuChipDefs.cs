/*
 * Compile-time tuning constants for chip robbing, plus one untyped instance field; because they
 * are const, callers copy the values when they are built, so any change here needs those callers
 * rebuilt.
 */
namespace entity
{
	public class ChPetBaowuChipDefs
	{
		//碎片主人重生至少有2个psoda
		public const int CHIP_ROBOT_OWN_NUM_MIN = 2;
		public const int ROB_NO_PK_NEED_BEYOND_FC_PERC = 0;
		public const int CHIP_REFRESH_COOL_TIME = 2000;
		public const int BAOWU_CHIP_ROB_LOG_SHOW_MAX_CNT = 30;
		
		public const int AUTO_ROB_MAX_CNT = 800;
		public const int LIANXU_ROB_MAX_CNT = 10;
		public const int ROB_SUCCESS_PROBA_RADIX = 100000;
		public const int MIANZHAN_LEIJI_TIME_MAX = 359999;
		public const int CHIP_ROB_NEED_ENDURANCE = 2;
		public const int ROB_RAND_REWARD_BAODI_TIMES = 500;
		
		/// <summary>
		/// Typed as object, so readers must cast it before use; it is the only instance member of
		/// this class.
		/// </summary>
		public object changzhu_baowu_equip_ids;
		
	}
}
