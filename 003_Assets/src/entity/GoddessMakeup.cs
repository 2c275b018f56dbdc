/*
 * Holds one makeup level for a goddess, with equip_num and an attribute Hashtable.
 */
using System.Collections;

namespace entity
{
	public class GoddessMakeup
	{
		public int id;
		public int goddess_id;
		public int level;
		public int equip_num;
		public Hashtable attribute;
		public int order_by;
	}
}
