namespace entity
{
	/// <summary>
	/// 魅力排名记录
	/// </summary>
	public class CharmRecord
	{
		public int type;
		public string nick;
		public int num;
		/// <summary>
		/// 魅力变化
		/// </summary>
		public int change;
		/// <summary>
		/// 发生时间
		/// </summary>
		public string time;
		/// <summary>
		/// 表白者历史密钥
		/// </summary>
		public int voicekey;
		/// <summary>
		/// 道具
		/// </summary>
		public int itemid;
	}
}
