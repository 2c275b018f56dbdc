using System.Collections;

namespace entity
{
	/// <summary>
    /// 装备精炼
	/// </summary>
	public class EquipJinglianBase
	{
		// 唯一标识ID   
		public int   id;
		// 装备排序编号", equip_sort_id)
		public int   equip_sort_id;
		// 精炼等级", jinglian_level)
		public int   jinglian_level;
		// 职业", prof)
		public int   prof;
		// 需要的主材料ID", need_equip_id)
		public int   need_equip_id;
		// 需要的副材料ID", need_other_equip_ids)   
		public int[] need_other_equip_ids;
		// 品质", quality)
		public int   quality;
		// 价格", silver)
		public int   silver;
		// 精炼后属性", jinglian_effect_values)   
		public Hashtable jinglian_effect_values;
		
	}
}
