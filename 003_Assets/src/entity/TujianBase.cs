/*
 * Data row with an int value, hashtables of extra values and attributes, an ordering key and a
 * description.
 */
using System.Collections;

namespace entity
{
	public class TujianBase
	{
		public int id;

		public int sort_id;

		public int value;

		public Hashtable value2;

		public Hashtable effect_values;

		public int order_by;

		public string desc;

		public Hashtable ch_extra_attrib;

		public Hashtable fight_extra_attrib;

		public Hashtable hetin_extra_attrib;

		public Hashtable hetiw_extra_attrib;
	}
}
