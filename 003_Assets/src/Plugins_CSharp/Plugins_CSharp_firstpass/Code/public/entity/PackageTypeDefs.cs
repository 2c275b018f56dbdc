/*
 * Defines integer sort ids for item categories as compile-time constants. PackageType.FUMOQUANZHOU
 * reuses SORT_ID_DAOJU, so changing SORT_ID_DAOJU changes that value as well.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class PackageTypeDefs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PackageTypeDefs()
		{
		}

		public const int SORT_ID_DAOJU_BIG = 1;
		
		public const int SORT_ID_DAOJU = 2;
		
		public const int SORT_ID_BAOSHI = 3;
		
		public const int SORT_ID_EXCHANGE = 4;
		
		/// <summary>
		/// The value 200 falls outside the run of 1 to 21 that most ids here use, so code that
		/// walks a numeric range will not reach it.
		/// </summary>
		public const int SORT_ID_MAGIC_RING_CAILIAO = 200;
		
		public const int SORT_ID_EQUIPBIG = 5;
		
		public const int SORT_ID_EQUIP = 6;
		
		public const int SORT_ID_BAOWU = 7;
		
		public const int SORT_ID_TOW_STAR = 18;
		
		public const int SORT_ID_RUNE = 20;
		
		public const int SORT_ID_PET_EVO = 21;
		
		public const int SORT_ID_CHIP_BIG = 8;
		
		public const int SORT_ID_EQUIP_CHIP = 9;
		
		public const int SORT_ID_PET_CHIP = 10;
		
		public const int SORT_ID_GODDESS = 11;
		
		public const int SORT_ID_GODDESS_CHIP = 12;
		
		public const int SORT_ID_AVATAR_CHIP = 13;
		
		public const int SORT_ID_WING_CHIP = 14;
		
		public const int SORT_ID_SHENGYU_CHIP = 15;
		
		public const int SORT_ID_SPIRIT = 16;
		
		public const int SORT_ID_OTHER_CHIP = 17;
		
		public const int SORT_ID_TOW_STAR_CHIP = 19;
		
		/// <summary>
		/// The values 100 to 102 form a separate block. The ids are not declared in numeric order,
		/// so check a new value against the whole list to avoid reusing one.
		/// </summary>
		public const int SORT_ID_WING_BIG = 100;
		
		public const int SORT_ID_WING = 101;
		
		public const int SORT_ID_AVATAR = 102;
	}
}
