/*
 * Defines gene constants: capacities, two types, six statuses from 0 to 5, four JJ_ values, four
 * reward kinds, caps and timing numbers, plus nine object fields.
 */
namespace entity
{
	public class GeneDefs
	{
		/// <summary>
		/// DEFAULT_CAPACITY, at 20, is below MAX_CAPACITY, at 50.
		/// </summary>
		public const int MAX_CAPACITY = 50;
		public const int DEFAULT_CAPACITY = 20;
		public const int TYPE_COMMON = 1;
		public const int TYPE_ADV = 2;
		public const int STATUS_COMMON = 0;
		public const int STATUS_CROSSED = 1;
		public const int STATUS_REWARDED = 2;
		public const int STATUS_CANCEL = 3;
		public const int STATUS_DISPPEAR = 4;
		public const int STATUS_OVER = 5;
		/// <summary>
		/// JJ_BEG and JJ_END equal JJ_A and JJ_T, so a loop from 1 through 4 inclusive visits all
		/// four values.
		/// </summary>
		public const int JJ_BEG = 1;
		public const int JJ_A = 1;
		public const int JJ_G = 2;
		public const int JJ_C = 3;
		public const int JJ_T = 4;
		public const int JJ_END = 4;
		public const int REWARD_EXP = 1;
		public const int REWARD_JJ = 2;
		public const int REWARD_CZ_TIMES = 3;
		public const int REWARD_STAR = 4;
		public const int QUALITY_MAX = 9;
		public const int STAR_MAX = 6;
		public const int DEFAULT_PEIYANG_OPENED = 3;
		public const int PEIYANG_SILVER = 100000;
		public const int PEIYANG_INTERVAL = 28800;
		public const int PEIYANG_FIN_INTERVAL = 120;

		/// <summary>
		/// These are instance fields despite their constant-style names, so they need an object and
		/// are null until assigned.
		/// </summary>
		public	object	PEIYANG_PRICE;
		public	object	POS_2_OPEN_LEV;
		public	object	PEIYANG_PRICE_SILVER;
		public	object	XIEDAI_OPEN_PRICE_GOLD;
		public	object	QUALITY_2_STAR;
		public	object	XIEDAI_OPEN_PRICE_SILVER;
		public	object	CROSS_DAYS;
		public	object	XIEDAI_PRICE_SILVER;
		public	object	PEIYANG_PRICE_ARAY;
	}
}
