using System.Collections;

namespace entity
{
	/// <summary>
    /// 神装套装
	/// </summary>
	public class EquipSuitBase
	{
		// 唯一标识ID   
		public int   id;
		// 排序号", sort_id)
		public int   sort_id;
		// 备注", title)
		public string   title;
		// 套装光效", texiao_id)
		public int   texiao_id;
		// 资源ID", res_id)
		public int   res_id;
		// 2件属性", effect_values1)   
		public Hashtable effect_values1;
		// 4件属性", effect_values2)   
		public Hashtable effect_values2;
		// 5件属性", effect_values3)   
		public Hashtable effect_values3;
		// 6件属性", effect_values4)   
		public Hashtable effect_values4;
		// 7件属性", effect_values5)   
		public Hashtable effect_values5;
		// 8件属性", effect_values6)   
		public Hashtable effect_values6;
		// 9件属性", effect_values7)   
		public Hashtable effect_values7;
		// 10件属性", effect_values8)   
		public Hashtable effect_values8;
		// 11件属性", effect_values9)   
		public Hashtable effect_values9;
		// 装备列表", equip_ids)   
		public int[] equip_ids;
		// 装备数量", suit_equip_num)
		public int   suit_equip_num;
		// 2件激活后标题", suit_2_title)
		public string   suit_2_title;
		// 2件激活后介绍", suit_2_intro)
		public string   suit_2_intro;
		// 4件激活后标题", suit_4_title)
		public string   suit_4_title;
		// 4件激活后介绍", suit_4_intro)
		public string   suit_4_intro;
		// 属性系数", quality2coeff)   
		public Hashtable quality2coeff;
		// 目标套装", targets)   
		public int[] targets;
		
	}
}
