namespace entity
{
	public class CharmDefs
	{
		/// <summary>
		/// 默认 魅力数量  0
		/// </summary>
		public const int DEFAULT_CHARM_NUM = 0;
		/// <summary>
		/// 魅力榜状态-从未开启
		/// </summary>
		public const int CHARM_GLOBAL_STATUS_NEVER_OPENED = 0;
		/// <summary>
		/// 魅力榜状态-即开始 显示魅力榜,但是不允许投票  持续1小时
		/// </summary>
		public const int CHARM_GLOBAL_STATUS_BEGIN_OPEN = 1;
		/// <summary>
		/// 魅力榜状态-正在进行  投票系统开始运营 ，友情邮件通知
		/// </summary>
		public const int CHARM_GLOBAL_STATUS_OPENING = 2;
		/// <summary>
		/// 魅力榜状态-进入第二轮投票 赢得比赛 勿发邮件
		/// </summary>
		public const int CHARM_GLOBAL_STATUS_OVER = 3;
		/// <summary>
		/// 魅力榜状态-暂时关闭(为了完善管理后台设计，便于暂时关闭魅力榜) (发了获奖邮件后直至下次的2状态  [状态3]为止)
		/// </summary>
		public const int CHARM_GLOBAL_STATUS_TMPO_CLOSED = 4;
		/// <summary>
		/// 魅力排行记录字段-送花记录
		/// </summary>
		public const int CHARM_RECORD_TYPE_GIVE = 1;
		/// <summary>
		/// 魅力排行记录字段-收花记录
		/// </summary>
		public const int CHARM_RECORD_TYPE_RCV = 2;
		/// <summary>
		/// 魅力排行记录字段-报名记录 维护中
		/// </summary>
		public const int CHARM_RECORD_TYPE_JOIN_VOICE = 3;
		/// <summary>
		/// 魅力排行记录字段-密钥修改记录 维护中
		/// </summary>
		public const int CHARM_RECORD_TYPE_CHANGE_VOICE = 4;
		/// <summary>
		/// 魅力排行记录字段-魅力值达成记录 维护中
		/// </summary>
		public const int CHARM_RECORD_TYPE_CHARM_VALUE_REACH = 5;
		/// <summary>
		/// 魅力排行记录字段-收到情人节红玫瑰 维护中
		/// </summary>
		public const int CHARM_RECORD_TYPE_RCV_FLOWER = 6;
		/// <summary>
		/// 维护数据的榜单数量
		/// </summary>
		public const int CHARM_DT_NUM = 4;
		/// <summary>
		/// 报名状态 已报名 参加 弃权2
		/// </summary>
		public const int CHARM_STATUS_JOINED = 2;
		/// <summary>
		/// 报名状态 未报名 1
		/// </summary>
		public const int CHARM_STATUS_NOT_JOINED = 1;
		/// <summary>
		/// 内存缓存魅力投票记录条数的数量 21
		/// </summary>
		public const int CHARM_LOG_CACHE_NUM = 21;
		/// <summary>
		/// 决赛候选人条件
		/// </summary>
		public const int CHARM_DT_FLOWER_CONDITION = 99;
		/// <summary>
		/// vip达人魅力榜条件
		/// </summary>
		public const int CHARM_DT_CHARM_VALUE = 1000;
	}
}
