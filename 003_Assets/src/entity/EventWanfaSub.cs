using System.Collections;

namespace entity
{
	/// <summary>
    /// 限时子玩法
	/// </summary>
	public class EventWanfaSub
	{
		// 唯一标识ID   
		public int   id;
		// 限时活动玩法ID", event_wanfa_id)
		public int   event_wanfa_id;
		// 标题", title)
		public string   title;
		// 种类", sort_id)
		public int   sort_id;
		// 排序字段", order_by)
		public int   order_by;
		// 消耗体力", cost_vit)
		public int   cost_vit;
		// 推荐战力", recommend_fc)
		public int   recommend_fc;
		// 场景", scene_id)
		public int   scene_id;
		// 奖励", rewards)   
		public ArrayList rewards;
		
	}
}
