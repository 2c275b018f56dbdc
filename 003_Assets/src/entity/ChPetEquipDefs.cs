/*
 * Index constants for the pet equip bars, plus level, exp and quality limits for baowu.
 */
namespace entity
{
	public class ChPetEquipDefs
	{
		/// <summary>
		/// Thirteen is one past the highest index, 12: ZHAN, IN and OUT take 0 to 2, and the ten
		/// troop bars take 3 to 12.
		/// </summary>
		public const int PET_EQUIP_BAR_COUNT = 13;
		
		public const int PET_EQUIP_BAR_ZHAN = 0;
		public const int PET_EQUIP_BAR_IN = 1;
		public const int PET_EQUIP_BAR_OUT = 2;
		
		/// <summary>
		/// START and END repeat TROOP1 and TROOP10, so a loop from START to END inclusive visits
		/// exactly 10 troop bars.
		/// </summary>
		public const int PET_EQUIP_BAR_TROOP_START = 3;
		public const int PET_EQUIP_BAR_TROOP1 = 3;
		public const int PET_EQUIP_BAR_TROOP2 = 4;
		public const int PET_EQUIP_BAR_TROOP3 = 5;
		public const int PET_EQUIP_BAR_TROOP4 = 6;
		public const int PET_EQUIP_BAR_TROOP5 = 7;
		public const int PET_EQUIP_BAR_TROOP6 = 8;
		public const int PET_EQUIP_BAR_TROOP7 = 9;
		public const int PET_EQUIP_BAR_TROOP8 = 10;
		public const int PET_EQUIP_BAR_TROOP9 = 11;
		public const int PET_EQUIP_BAR_TROOP10 = 12;
		public const int PET_EQUIP_BAR_TROOP_END = 12;
		
		public const int MAX_BAOWU_LEVEL = 100;
		public const int BAOWU_EXP_2_SILVER = 1;
		
		//精炼宝物的品质最低
		public const int BW_JINGLIAN_MIN_QUALITY = 7;
		//满级
		public const int BW_JINGLIAN_FULL_LEV = 15;
		
		/// <summary>
		/// Every member is const, so code reads them through the type and never needs an instance.
		/// </summary>
		public ChPetEquipDefs ()
		{
		}
	}
}
