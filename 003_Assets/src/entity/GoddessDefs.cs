/*
 * Defines goddess constants: a level cap, four believe-in slots, capacities, quality ids 3 to 5
 * and fixed goddess ids.
 */
namespace entity
{
	public class GoddessDefs
	{
		public const int GODDESS_MAX_LEVEL = 80;
		public const int BELIEVE_IN_START = 1;
		public const int BELIEVE_IN_CH = 1;
		public const int BELIEVE_IN_F_PET = 2;
		public const int BELIEVE_IN_N_PET = 3;
		public const int BELIEVE_IN_W_PET = 4;
		public const int BELIEVE_IN_END = 4;
		/// <summary>
		/// Goddess capacity starts at 50 and caps at 150, while temple capacity is 99 for both the
		/// default and the max.
		/// </summary>
		public const int DEFAULT_GODDESS_CAPACITY = 50;
		public const int DEFAULT_TEMPLE_CAPACITY = 99;
		public const int MAX_GODDESS_CAPACITY = 150;
		public const int MAX_TEMPLE_CAPACITY = 99;
		public const int GODDESS_QUALITY_ID_BEG = 3;
		public const int GODDESS_QUALITY_ID_PURPLE = 3;
		public const int GODDESS_QUALITY_ID_GOLD = 4;
		public const int GODDESS_QUALITY_ID_RED = 5;
		public const int GODDESS_QUALITY_ID_END = 5;
		public const int YUEQI_GODDESS_ID = 116;
		public const int YUEQI_GODDESS_ID_2 = 119;
		public const int HIDE_GODDESS_EFFECT_RATE = 0;

		/// <summary>
		/// UPGRADE_CONF is an instance field and is null until assigned.
		/// </summary>
		public	object	UPGRADE_CONF;
	}
}
