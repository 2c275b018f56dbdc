namespace entity
{
	/// <summary>
	/// 魅力投票缓存记录
	/// </summary>
	public class CharmLog
	{
		/// <summary>
		/// 送花角色cid
		/// </summary>
		public int give_cid;
		/// <summary>
		/// 收花角色cid
		/// </summary>
		public int recv_cid;
		/// <summary>
		/// 卷轴类型 2表白红玫瑰
		/// </summary>
		public int itemid;
		/// <summary>
		/// 增加的魅力值
		/// </summary>
		public int charm_ch;
		public string give_time;
		/// <summary>
		/// 送花数量
		/// </summary>
		public int flower_num;
		/// <summary>
		/// 本次上次送花
		/// </summary>
		public string activity_time;
	}
}
