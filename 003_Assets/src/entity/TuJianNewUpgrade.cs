/*
 * Per-level upgrade row for a tujian: equip and silver costs, fight capacity, and hashtables of
 * attributes and effects.
 */
using System.Collections;

namespace entity
{
	public class TuJianNewUpgrade
	{
		public int id;

		public int tujian_id;

		public int level;

		public Hashtable cost_equips;

		public int need_silver;

		public int fight_capacity;

		public Hashtable add_attr;

		public Hashtable fight_effect;

		public Hashtable heti_nei_effect;

		public Hashtable heti_wai_effect;
	}
}
