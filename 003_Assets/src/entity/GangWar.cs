/*
 * Describes one gang war config entry; its six ArrayList fields are untyped and need a cast on
 * every element read.
 */
using System.Collections;

namespace entity
{
	public class GangWar
	{
		public int id;
		public int game_type;
		public int score;
		public ArrayList trigger_boss_rate;
		public ArrayList rewards_fail;
		public ArrayList rewards_succ;
		public ArrayList rewards_raid;
		public ArrayList godd_monsters_born;
		public ArrayList invade_born;
	}
}
