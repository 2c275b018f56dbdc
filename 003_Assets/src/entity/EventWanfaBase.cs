namespace entity
{
	/// <summary>
    /// 限时玩法
	/// </summary>
	public class EventWanfaBase
	{
		// 唯一标识ID   
		public int   id;
		// 排序号", sort_id)
		public int   sort_id;
		// 标题", title)
		public string   title;
		// 起(等级)", level_begin)
		public int   level_begin;
		// 止(等级)", level_end)
		public int   level_end;
		// 持续时间(秒)", limit_second)
		public int   limit_second;
		// 权重", weight)
		public int   weight;
		// 介绍", intro)
		public string   intro;
		
		
	}
}
