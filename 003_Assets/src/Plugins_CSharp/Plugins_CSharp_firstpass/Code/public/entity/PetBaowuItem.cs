/*
 * Equality and the hash code both depend only on ch_equip_id. Hashed collections therefore treat
 * items with the same ch_equip_id as one item, whatever their other fields hold.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class PetBaowuItem
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object other)
		{
			PetBaowuItem item = other as PetBaowuItem;
			return item != null && this.ch_equip_id == item.ch_equip_id;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return this.ch_equip_id;
		}

		public int equip_sort_id;

		public int equip_id;

		public int ch_equip_id;

		public int jl_lev;
	}
}
