/*
 * Describes the reward for ranks fromrank to endrank, with rewards in an untyped ArrayList and a
 * title.
 */
using System.Collections;

namespace entity
{
	public class FuZhanReward
	{
		public int id;

		public int fromrank;

		public int endrank;

		public ArrayList rankreward;

		public int title;
	}
}
