namespace entity
{
    /// <summary>
    /// 怪物基础表（DB.MonsterBaseMap）的一行
    /// </summary>
    public class MonsterBase
    {
        public int id;
        public string nick;
        public int level;
        public int res_id;
        public int pic_id;
        public int monster_sort_id;         // 9: 塔 10: 基地（moba）
        public long max_hp;
        public int speed;                   // 千分之一
        public int skill_id;
        public int[] ai_ids;
        public int[] signal_ids;
        public int attach_effect_id;
        public int dead_texiao_type;
        public int dead_add_ms;
        public int appear_type;
        public string appear_texiao;
        public int is_homing_max_hp;
        public int is_nvsheng;
        public float body_size;
        public int attacker_sound_type;
        public float model_times;
        public int del_delay_sec;
        // 战斗属性（FightAttribFunc）
        public int douzhi;
        public int kill_force;
        public int min_attack;
        public int max_attack;
        public int defence_phy;
        public int defence_magic;
        public int reduce_harm;
        public int addi_harm;
        public int reduce_harm_perc;
        public int addi_harm_perc;
        public int parry;
        public int dodge;
        public int critical_hit;
        public int luck;
    }
}
