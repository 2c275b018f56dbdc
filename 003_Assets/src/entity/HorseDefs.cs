/*
 * Horse tuning constants: equipment counts for evolve and eat, xunhua sort ids and level cap,
 * critical chances and score values.
 */
namespace entity
{
	public class HorseDefs
	{
		/// <summary>
		/// Xunhua sort ids run from 1 to 3 inclusive: CRITICAL_HIT is 1, PARRY is 2 and DODGE is 3,
		/// which matches START and END.
		/// </summary>
		public const int HORSE_XUNHUA_SORT_ID_START = 1;
		public const int SPEED_UPGRADE_BAOJI_5_PROMBA = 5;
		public const int HORSE_SORT_ID_NORMAL = 0;
		public const int EVOLVE_NEED_EQUIP_NUM_PER = 5;
		public const int XUNHUA_ONE_NEED_SILVER = 10000;
		public const int SPEED_XUNHUA_BAOJI_5_PROMBA = 5;
		public const int SPEED_FOR_CH_COEFF = 0;
		/// <summary>
		/// Chance constants are whole ints; for both speed upgrade and xunhua, the BAOJI_2 value is
		/// 20 and the BAOJI_5 value is 5.
		/// </summary>
		public const int UPGRADE_BAOJI_PROBA = 10;
		public const int SPEED_XUNHUA_BAOJI_2_PROMBA = 20;
		public const int FIRST_HORSE_ID = 100001;
		public const int HORSE_XUNHUA_SORT_ID_END = 3;
		public const int HORSE_XUNHUA_SORT_ID_CRITICAL_HIT = 1;
		public const int SPEED_UPGRADE_BAOJI_2_PROMBA = 20;
		public const int EAT_NEED_EQUIP_NUM = 2;
		public const int HORSE_SCORETOP_EATONE_JINHUAGU_NUM = 1;
		public const int HORSE_ADD_SCORE_ONE = 10;
		public const int HORSE_SCORETOP_EATONE_LANMEI_NUM = 5;
		public const int TOPLIST_EFFECT_BAODI_SCORE = 80;
		public const int HORSE_XUNHUA_SORT_ID_DODGE = 3;
		public const int HORSE_XUNHUA_SORT_ID_PARRY = 2;
		public const int HORSE_XUNHUA_LEV_MAX = 10;
	}
}
