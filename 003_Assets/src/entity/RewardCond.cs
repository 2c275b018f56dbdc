/*
 * A plain record for one reward condition, where equips is an untyped ArrayList.
 */
using System.Collections;

namespace entity{
	public class RewardCond{
		public int id;
		public int sort_id;
		public int cond;
		public ArrayList equips;
		public string intro;
	}

}
