/*
 * Holds a cnt and a list of awards; nothing here keeps cnt equal to equips.Count.
 */
using System.Collections.Generic;

namespace entity
{
	public class GuessAwardPreview
	{
		public int cnt;
		public List<GuessAward> equips;
	}
}
