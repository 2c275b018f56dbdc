namespace entity {
public class RuneEffectGrowBase
{
	
	/**
	 * int 效果类型
	 */
	public int id;
	
	
	/**
	 * int 效果类型
	 */
	public int sort_id;
	
	
	/**
	 * int 效果类型
	 */
	public int quality;
	
	
	/**
	 * int 效果类型
	 */
	public int max_hp;
	
	
	/**
	 * int 效果类型
	 */
	public int attack;
	
	
	/**
	 * int 效果类型
	 */
	public int defence_phy;
	
	
	/**
	 * int 效果类型
	 */
	public int defence_magic;
	
	
	/**
	 * int 效果类型
	 */
	public int douzhi;
	
	
	/**
	 * int 效果类型
	 */
	public int critical_hit;
	
	
	/**
	 * int 效果类型
	 */
	public int dodge;
	
	
	/**
	 * int 效果类型
	 */
	public int parry;
	
	
	/**
	 * int 效果类型
	 */
	public int luck;

	
	/**
	 * decimal(3,2) 效果1
	 */
	public int addi_harm;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public int reduce_harm;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public double max_hp_perc;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public double attack_perc;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public double defence_phy_perc;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public double defence_magic_perc;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public double douzhi_perc;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public double critical_hit_perc;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public double dodge_perc;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public double parry_perc;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public double luck_perc;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public double addi_harm_value_perc;
	
	
	/**
	 * decimal(3,2) 效果1
	 */
	public double reduce_harm_value_perc;
	
		
}
	
}
