/*
 * Runtime state of one scene space: size, resource and scene ids, next id counters, and status
 * fields such as deletion, pause, creation time, last updated frame and player and monster counts.
 */
namespace entity
{
    public class AoiScene
    {
        public int first_enter_teamid;
        public int next_obj_id;
        public int next_rang_id;
        public int space_id;
        public int width;
        public int height;
        public int res_id;
        public int scene_id;

        //state ext
        public bool is_deleted;
        public bool is_pause;
        public int created;
        public int updated_frame;
        public int player_num;
        public int monster_num;
    }
}
