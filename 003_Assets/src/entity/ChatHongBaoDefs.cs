namespace entity
{
	/// <summary>
	/// 聊天-红包常量定义
	/// </summary>
	public class ChatHongBaoDefs
	{
		/// <summary>
		/// 非过期状态
		/// </summary>
		public const int HONGBAO_STATUS_NOT_EXPIRE = 1;
		/// <summary>
		/// 已经过期状态
		/// </summary>
		public const int HONGBAO_STATUS_EXPIRE = 2;
		/// <summary>
		/// 已经不到期被领取
		/// </summary>
		public const int HONGBAO_STATUS_HAD_OPEND = 3;
		/// <summary>
		/// 排序值
		/// </summary>
		public const int SORT_ID_BEG = 1;
		/// <summary>
		/// 排序值
		/// </summary>
		public const int SORT_ID_END = 3;
		/// <summary>
		/// 排序值 金币
		/// </summary>
		public const int SORT_ID_GOLD = 1;
		/// <summary>
		/// 排序值 银币
		/// </summary>
		public const int SORT_ID_SILVER = 2;
		/// <summary>
		/// 排序值 雷魂
		/// </summary>
		public const int SORT_ID_SHOUHUN = 3;
	}
}
