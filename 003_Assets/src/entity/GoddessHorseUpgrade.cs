/*
 * Holds one horse level step for a goddess base id, with cost and added attributes as Hashtables.
 */
using System.Collections;

namespace entity
{
	public class GoddessHorseUpgrade
	{
		public int id;
		public int goddess_base_id;
		public int level;
		public int horse_id;
		public Hashtable cost;
		public Hashtable add_attr;
	}
}
