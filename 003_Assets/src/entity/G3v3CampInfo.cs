/*
 * Holds one camp's scores, its total_fight_fc and its member list.
 */
using System.Collections.Generic;

namespace entity
{
	public class G3v3CampInfo
	{
		public int camp;

		public int total_score;

		public int total_fight_fc;

		public int score;

		public List<G3v3Member> members;
	}
}
