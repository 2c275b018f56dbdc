namespace entity
{
	/// <summary>
	/// 角色登录奖励配置
	/// </summary>
	public class CharacterLoginReward
	{
		/// <summary>
		/// 签到天数
		/// </summary>
		public int login_days;
		/// <summary>
		/// 签到时间戳
		/// </summary>
		public int last_login_time;
	}
}
