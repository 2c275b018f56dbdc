/*
 * Progress of one task: monster, boss and npc ids, kill counts beside need_kill_num, and now_step
 * beside totle_steps.
 */
namespace entity
{
    public class LinweiTaskBase
    {
        public int boomb_monster_id;
        public int boomb_monster_killed_num;
        public int boomb_monster_num;
        public int boss_monster_id;
        public int common_monster_id;
        public int killed_num;
        public int need_kill_num;
        public int npc_id;
        public int now_step;
        public int task_type;
        public int totle_steps;
    }
}
