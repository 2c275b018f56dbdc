using System.Collections;

namespace entity
{
    public class StarDetail
    {
        public int id;
        public int star_id;
        public int order_by;
        public Hashtable ch_effect; // 个人属性 effect_id => effect_value
        public Hashtable fight_effect; // 战斗属性 effect_id => effect_value
        public Hashtable heti_nei_effect; // 室内合体属性 effect_di => effect_value
        public Hashtable heti_wai_effect; // 室外合体属性 effect_di => effect_value
        public int num;

        public Hashtable gx_ch_effect; // 个人属性 effect_id => effect_value
        public Hashtable gx_fight_effect; // 战斗属性 effect_id => effect_value
        public Hashtable gx_heti_nei_effect; // 室内合体属性 effect_di => effect_value
        public Hashtable gx_heti_wai_effect; // 室外合体属性 effect_di => effect_value
        public int gx_max_level; // 贡献度等级上限
        public float gx_suc_rate; // 贡献成功几率
        public int gx_silver; // 贡献消耗银币
    }
}
