/*
 * Plain data holder for a character's identity, profile and fight-capacity summary values.
 */
namespace entity
{
	public class CharacterBase
	{
		public int id;
		public int player_id;
		public string unique_key;
		public string nick;
		public int gender;
		public int prof;
		public int level;
		public int vip;
		public int head_id;
		public int head_frame_id;
		public int fight_capacity;
	}
}
