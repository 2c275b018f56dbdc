namespace entity
{
	/// <summary>
	/// 魅力排行记录，存储到db
	/// </summary>
	public class CharmRecordDB
	{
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
		public string voicekey;
		/// <summary>
		/// 道具
		/// </summary>
		public int itemid;
	}
}
