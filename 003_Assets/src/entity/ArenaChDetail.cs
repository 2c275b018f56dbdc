/*
 * Snapshot of one arena character: identity and appearance ids, then combat stats such as hp,
 * attack range, defences and hit modifiers, followed by fight-capacity and skill-level bonuses.
 * updated is an int here, whereas ArenaChRank and ArenaLuckRank keep updated as a string, so the
 * types cannot be compared directly.
 */
namespace entity
{
    //竞技场角色详细信息
    public class ArenaChDetail
    {
        public int id;
        public string nick;
        public int gender;
        public int prof;
        public int level;
        public int picture;
        public int res_id;
        public int fight_capacity;
        public int speed;
        public int hp;
        public int max_hp;
        public int max_attack;
        public int min_attack;
        public int defence_phy;
        public int defence_magic;
        public int douzhi;
        public int critical_hit;
        public int dodge;
        public int parry;
        public int addi_harm;
        public int addi_harm_perc;
        public int reduce_harm;
        public int reduce_harm_perc;
        public int kill_force;
        public int luck;
        public int rob_mianzhan_expire;
        public int fight_pet_id;
        public int gang_id;
        public int wing_base_id;
        public int wuqi_eid;
        public int yifu_avatar_eid;
        //新增战力加成        
        public int qihun_wuqi;
        public int qihun_yifu;
        //技能等级加成        
        public int sb_skill_level;
        public int updated;
    }
}
