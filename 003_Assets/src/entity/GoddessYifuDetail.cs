/*
 * Holds one entry per goddess and times count, with open and close text and int desc_values.
 */
using System.Collections;

namespace entity
{
	public class GoddessYifuDetail
	{
		public int id;
		public int goddess_id;
		public int times;
		public Hashtable add_effects;
		public Hashtable total_effects;
		public string desc_open;
		public string desc_close;
		public int[] desc_values;
	}
}
