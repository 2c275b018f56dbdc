/*
 * Holds one goddess instance's ids and level, along with a horse level and horse id.
 */
namespace entity
{
	public class Goddess
	{
		public int id;
		public int goddess_id;
		public int level;
		public int eated;
		public int horse_lv;
		public int horse_id;
	}
}
