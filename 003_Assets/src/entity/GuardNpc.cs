/*
 * Holds a live guard NPC's position, scene, size and health; speed is int here but float in
 * GuardNpcBase.
 */
namespace entity
{
	public class GuardNpc
	{
		public int aoi_id;
		public int aoi_type;
		public int x;
		public int y;
		public int scene_id;
		public int space_id;
		public string nick;
		public int speed;
		public float model_times;
		public float body_size;
		public long hp;
		public long max_hp;
	}
}
