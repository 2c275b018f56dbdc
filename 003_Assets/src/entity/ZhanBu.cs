/*
 * Describes one ZhanBu entry as plain fields; ints default to 0 and title and desc to null.
 */
namespace entity
{
    public class ZhanBu
    {
        public int id = 0;
        public string title = null;
        public int open_func_id = 0;
        public int min_lv = 0;
        public int max_lv = 0;
        public int wf_type = 0;
        public int res_id = 0;
        public string desc = null;
        public int is_front_side = 0;
    }
}
