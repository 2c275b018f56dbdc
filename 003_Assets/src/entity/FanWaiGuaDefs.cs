namespace entity
{
	/// <summary>
	/// 反外挂定义
	/// </summary>
	public class FanWaiGuaDefs
	{
		/// <summary>
		/// 挂机类型-变速齿轮
		/// </summary>
		public const int WAIGUA_TYPE_FOR_BIANSUCILUN = 1;
		/// <summary>
		/// 挂机类型-内存错误
		/// </summary>
		public const int WAIGUA_TYPE_FOR_NEICUN_ERROR = 2;
		/// <summary>
		/// 惩罚类型-无
		/// </summary>
		public const int PUNISH_TYPE_FOR_NOTHING = 1;
		/// <summary>
		/// 惩罚类型-踢下线
		/// </summary>
		public const int PUNISH_TYPE_FOR_LEAVE_SCENE = 2;
		/// <summary>
		/// 惩罚类型-登出游戏
		/// </summary>
		public const int PUNISH_TYPE_FOR_LOUGOUT = 3;
	}
}
