/*
 * Upgrade level row for one equip sort: base success chance, an increase added on failure, and
 * effect values.
 */
using System.Collections;

namespace entity
{
	public class HwzjUpgradeBase
	{
		public int id;
		public int equip_sort_id;
		public int level;
		public int base_succ_proba;
		public int fail_add_proba;
		public Hashtable effect_values;
	}
}
