/*
 * Pairs an equip id with a count.
 */
namespace entity
{
	public class GuessAward
	{
		public int equip_id;
		public int equip_num;
	}
}
