namespace entity
{
	/// <summary>
    /// 家族技能树
	/// </summary>
	public class FamilyTree
	{
		// 唯一标识ID   
		public int   id;
		// 类型", type)
		public int   type;
		// 级数", level)
		public int   level;
		// 总经验", total_exp)
		public int   total_exp;
		// 增加经验", add_exp)
		public int   add_exp;
		// 可参与的玩法类型", addi_game_type_ids)   
		public int[] addi_game_type_ids;
		// BUF技能", buffer_ids)   
		public int[] buffer_ids;
		// 场景限制", scenes)   
		public int[] scenes;
		// 升级说明", upgrade_desc)
		public string   upgrade_desc;
		// 技能描述", desc)
		public string   desc;
		
		
	}
}
