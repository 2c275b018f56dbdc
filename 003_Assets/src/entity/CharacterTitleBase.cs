namespace entity
{
	public class CharacterTitleBase
	{
		public int id;
		/// <summary>
		/// 过期时间 unix时间戳   0表示永不过期
		/// </summary>
		public int expire;
		/// <summary>
		/// 是否选择展示
		/// </summary>
		public int is_show;
		/// <summary>
		///  是否开启
		/// </summary>
		public int is_active;
	}
}
