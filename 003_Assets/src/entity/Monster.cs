/*
 * State of one monster: ids, scene and space, position x and y, direction, speed, body size, hp
 * beside max_hp, and a float model_times.
 */
namespace entity
{
    public class Monster
    {

        public int id;

        public int aoi_id;

        public int aoi_type;

        public int body_size;

        public int direction;

        public float model_times;

        public int space_id;

        public int speed;

        public int hp;

        public int max_hp;

        public int x;

        public int y;

        public string nick;

        public int scene_id;
    }
}
