namespace entity
{
	/// <summary>
	/// 角色魅力项
	/// </summary>
	public class CharmLarge
	{
		public int cid;
		public string nick;
		public int charm_value;
		public int rank;
		public int old_rank;
		/// <summary>
		/// 报名时间
		/// </summary>
		public string join_time;
		/// <summary>
		/// 上次参与排名比赛的时间
		/// </summary>
		public string activity_time;
		/// <summary>
		/// 表白密钥
		/// </summary>
		public string voicekey;
		/// <summary>
		/// 密钥切换时间
		/// </summary>
		public string voicechangetime;
		/// <summary>
		/// 参赛的类型
		/// </summary>
		public string dt;
		public int prof;
		public int gender;
	}
}
