/*
 * Describes a boss reward tier whose rank_b and rank_e fields bound a rank range, with
 * reward_equips as an untyped list.
 */
using System.Collections;

namespace entity
{
	public class GangWarBossReward
	{
		public int id;
		public int level;
		public int type;
		public int rank_b;
		public int rank_e;
		public string intro;
		public int order_by;
		public ArrayList reward_equips;
	}
}
