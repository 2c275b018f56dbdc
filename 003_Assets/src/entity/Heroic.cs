/*
 * Heroic gate definition: scene, level, free and paid reward lists, reward tables and robot
 * opponents.
 */
using System.Collections;

namespace entity
{
	public class Heroic
	{
		public int id;
		public int gate_type;
		public int scene_id;
		public int level;
		public ArrayList reward_free;
		public ArrayList reward_needmoney;
		public Hashtable passed_rewards;
		public Hashtable preview_rewards;
		/// <summary>
		/// robots_num is a separate field from robot_ids, and this class does not tie the two
		/// together.
		/// </summary>
		public int[] robot_ids;
		public int robots_num;
		public int self_buffer_lib;
		public float[] robots_pos;
	}
}
