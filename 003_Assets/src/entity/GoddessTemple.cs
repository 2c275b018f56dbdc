/*
 * Describes one temple with goddess_num, exp and effect tables; extra_effects_hides is an untyped
 * ArrayList.
 */
using System.Collections;

namespace entity
{
	public class GoddessTemple
	{
		public int id;
		public string title;
		public int goddess_num;
		public int source_id;
		public Hashtable extra_effects;
		public string extra_effects_desc;
		public int order_by;
		public int exp;
		public Hashtable addi_effects;
		public ArrayList extra_effects_hides;
	}
}
