namespace entity
{
	/// <summary>
    /// 活动通知
	/// </summary>
	public class EventWanfaBrief
	{
		// 限时活动玩法ID   
		public int   event_wanfa_id;
		// 结束时间", end_time)
		public int   end_time;
		// 排序", sort_id)
		public int   sort_id;
		// 是否完成", is_finish)
		public bool   is_finish;
		
		
	}
}
