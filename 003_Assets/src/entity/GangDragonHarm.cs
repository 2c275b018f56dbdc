/*
 * Records dragon_gold and a long harm total for one id.
 */
namespace entity
{
	public class GangDragonHarm
	{
		public int id;

		public int dragon_gold;

		public long harm;
	}
}
