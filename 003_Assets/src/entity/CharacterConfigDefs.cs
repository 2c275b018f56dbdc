namespace entity
{
	public class CharacterConfigDefs
	{
		/// <summary>
		/// 小于等于该vip才在vip榜单展示
		/// </summary>
		public const int CONFIG_VIP_SHOW = 1;
	}
}
