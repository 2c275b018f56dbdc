/*
 * Holds one int array of stamp ids, which stays null until it is assigned.
 */
namespace entity
{
	public class EffectsDragonStamp
	{
		public int[] stamp_ids;
	}
}
