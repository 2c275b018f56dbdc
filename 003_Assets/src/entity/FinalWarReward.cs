/*
 * Describes the reward for ranks fromrank to endrank of one sub id, with an untyped Hashtable of
 * rewards and a title.
 */
using System.Collections;

namespace entity
{
	public class FinalWarReward
	{
		public int id;

		public int subid;

		public int fromrank;

		public int endrank;

		public Hashtable rankreward;

		public int title;
	}
}
