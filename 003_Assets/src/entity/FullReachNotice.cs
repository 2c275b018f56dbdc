/*
 * Holds a notice entry with type, value, kill force, fight capacity, title and description text.
 */
namespace entity
{
	public class FullReachNotice
	{
		public int id;

		public int type;

		public int value;

		public int kill_force;

		public int fight_capacity;

		public string title;

		public string desc;
	}
}
