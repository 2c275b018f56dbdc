/*
 * Holds one 3v3 member's identity, kill and harm results, attack counts with a float share, honour
 * with its multiplier, and profile fields.
 */
namespace entity
{
	public class G3v3Member
	{
		public long gcid;

		public string nick;

		public int level;

		public int killed_score;

		public int harm;

		public int score;

		public int attack_times;

		public float attack_times_perc;

		public int honour;

		public int honour_multi;

		public int fight_fc;

		public int picture;

		public int kill_num;

		public int prof;

		public int gender;

		public int head_id;
	}
}
