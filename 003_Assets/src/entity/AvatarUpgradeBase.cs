/*
 * One upgrade level's base success chance, success bonus per failure, and a hashtable of effect
 * values.
 */
using System.Collections;

namespace entity
{
	public class AvatarUpgradeBase
	{
		public int id;//外观幻化宝典ID        
		public int	level;//级数        
		public int	base_succ_proba;//初成功率        
		public int	fail_add_proba;//失败成功率加成        
		public Hashtable	effect_values;
	}
}
