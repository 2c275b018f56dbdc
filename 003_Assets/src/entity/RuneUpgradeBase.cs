namespace entity {
public class RuneUpgradeBase
{
	
	/**
	 * int 每一级都记录
	 */
	public int id;
	
	
	/**
	 * int 品质
	 */
	public int quality;
	
	
	/**
	 * int 等级
	 */
	public int level;
	
	
	/**
	 * int 升到该等级需要的经验
	 */
	public int need_exp;
	
		
}
	
}
