/*
 * Xunhua level row for one horse and sort id, with required experience and an effect Hashtable.
 */
using System.Collections;

namespace entity
{
	public class HorseXunhuaBase
	{
		public int id;
		public int horse_id;
		public int sort_id;
		public int level;
		public int need_exp;
		public Hashtable effect_values;
	}
}
