/*
 * Plain data record for one pet break level row. Its effect_values field is an untyped Hashtable.
 */
using System.Collections;

namespace entity
{
	public class PetBreakLevBase
	{
		public int id;

		public int breaked_level;

		public int pet_sort_id;

		public int need_level;

		public int need_equip_id;

		public int need_equip_num;

		public Hashtable effect_values;
	}
}
