/*
 * State of one object in a scene space: ids, type, position, direction, speed, visible-player
 * count, deletion flag.
 */
namespace entity
{
    public class AoiObject
    {
        public int obj_id;
        public int rang_id;
        public int obj_type;
        public int gpid;
        public int space_id;
        public int x;
        public int y;
        public int direction;
        public int speed;
        public int see_player_num;
        public bool is_deleted;
    }
}
