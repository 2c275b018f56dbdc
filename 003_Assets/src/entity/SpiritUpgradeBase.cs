using System.Collections;

// 战斗精灵
namespace entity
{
    public class SpiritUpgradeBase
    {
        public int id;         // 1000100
        public int level;
        public int spirit_sort_id;
        public int silver;
        public float conv_rate;

        // 加成
        public int max_value; // 战力
        public int max_hp;  // 最大HP
        public int dodge;   // 闪避(影响命中率)
        public int addi_harm; // 伤害加成
        public int parry;  // 格挡(减小伤害)
        public int douzhi;  // 斗智
        public int max_attack; // 最大攻击力
        public int defence_phy; // 物理防御
        public int defence_magic; // 魔法防御
        public int critical_hit;    // 暴击
        public int luck; // 幸运
        public int reduce_harm; //伤害减免
        public int tupo_gold; // 突破黄金
        public Hashtable tupo_equips; // 突破材料
        public Hashtable extra_effect_values;
    }
}
