/*
 * Holds a duration and an untyped Hashtable of equips for one progress entry.
 */
using System.Collections;

namespace entity
{
	public class GiftProgress
	{
		public int id;
		public int duration;
		public Hashtable equips;
	}
}
