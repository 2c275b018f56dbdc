namespace entity
{
	/// <summary>
    /// 活动详细
	/// </summary>
	public class EventWanfaDetail
	{
		// 优惠活动ID   
		public int   event_sub_id;
		// 状态", status)
		public int   status;
		
		
	}
}
