/*
 * Record of one task library entry; useful_level_list and useful_step are plain bools, not lists
 * or counts.
 */
namespace entity
{
    public class LinweiTaskLib
    {
        public int boss_monster_id;
        public int common_monster_id;
        public int id__kn;
        public int is_surprise;
        public int lib_type;
        public int npc_id;
        public int sort_id;
        public bool useful_level_list;
        public bool useful_step;
    }
}
