/*
 * Reward row for the rank range fromrank to endrank within a subid, with a reward list and a
 * title.
 */
using System.Collections;

namespace entity
{
	public class JunBeiWarReward
	{
		public int id;
		public int subid;
		public int fromrank;
		public int endrank;
		public ArrayList rankreward;
		public int title;
	}
}
