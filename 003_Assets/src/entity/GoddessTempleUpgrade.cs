/*
 * Holds one temple level step with need_exp and its added and total effects.
 */
using System.Collections;

namespace entity
{
	public class GoddessTempleUpgrade
	{
		public int id;
		public int temple_id;
		public int level;
		public Hashtable addi_effects;
		public Hashtable total_effects;
		public int need_exp;
	}
}
