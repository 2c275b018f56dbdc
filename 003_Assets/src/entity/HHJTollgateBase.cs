/*
 * Tollgate definition that pairs a boss id with fruit type codes and a required fruit level.
 */
namespace entity
{
	public class HHJTollgateBase
	{
		public int id;
		public int boss_id;
		public int[] tj_fruit_types;
		public int boss_need_fruit_lev;
	}
}
