/*
 * Describes one dragon level: its monster, its upgrade harm as a long, and a Hashtable reward.
 */
using System.Collections;

namespace entity
{
	public class GangDragon
	{
		public int id;

		public int monster_id;

		public long upgrade_harm;

		public Hashtable reward;
	}
}
