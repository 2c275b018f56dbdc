/*
 * Describes a guard NPC type; casting its float speed to GuardNpc's int drops the fraction, so 2.7
 * becomes 2.
 */
namespace entity
{
	public class GuardNpcBase
	{
		public int id;
		public string title;
		public int res_id;
		public float model_times;
		public float body_size;
		public float speed;
		public long max_hp;
		public int attacked_lost_hp;
		public int is_save_visible;
		public int is_play_dead_action;
	}
}
