namespace entity
{
    /// <summary>
    /// 战斗属性：由角色、机器人、怪物、宠物的数据生成（FightAttribFunc），战斗计算时使用
    /// </summary>
    public class FightAttrib
    {
        public int prof;
        public int level;
        public int fight_capacity;
        public int douzhi;              // 斗志
        public int kill_force;          // 杀气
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
        public int shengbing_skill_level;
        public EffectsEx effect_ex;
        public PetEffectsEx rune_effects;
    }
}
