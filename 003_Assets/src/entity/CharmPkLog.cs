namespace entity
{
	/// <summary>
	/// 魅力pk投票缓存记录
	/// </summary>
	public class CharmPkLog
	{
		/// <summary>
		/// 送花角色unique_key
		/// </summary>
		public string give_unique_key;
		/// <summary>
		/// 收花角色unique_key
		/// </summary>
		public string recv_unique_key;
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
