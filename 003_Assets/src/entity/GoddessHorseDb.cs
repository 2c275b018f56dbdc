/*
 * Pairs ch_goddess_id with a horse level.
 */
namespace entity
{
	public class GoddessHorseDb
	{
		public int ch_goddess_id;
		public int level;
	}
}
