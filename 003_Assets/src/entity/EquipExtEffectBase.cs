namespace entity
{
	/// <summary>
    /// 装备附加属性基类
	/// </summary>
	public class EquipExtEffectBase
	{
		// 唯一标识ID   
		public int   id;
		// 排序ID", sort_id)
		public int   sort_id;
		// 强化ID", strong_id)
		public int   strong_id;
		// 条件", cond_value)
		public int   cond_value;
		// 生命", max_hp)
		public int   max_hp;
		// 最大攻击", max_attack)
		public int   max_attack;
		// 最小攻击", min_attack)
		public int   min_attack;
		// 物理防御", defence_phy)
		public int   defence_phy;
		// 魔法防御", defence_magic)
		public int   defence_magic;
		// 斗志", douzhi)
		public int   douzhi;
		// 暴击", critical_hit)
		public int   critical_hit;
		// 闪避", dodge)
		public int   dodge;
		// 格挡", parry)
		public int   parry;
		// 福缘", kill_force)
		public int   kill_force;
		// 备注", title)
		public string   title;
		// 介绍", intro)
		public string   intro;
		
		
	}
}
