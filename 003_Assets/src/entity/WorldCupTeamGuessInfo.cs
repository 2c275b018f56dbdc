namespace entity
{
	/// <summary>
	/// Holds one guess per unique_key: country, equip count, an is_win flag and a ratio string.
	/// </summary>
	public class WorldCupTeamGuessInfo
	{
		public int unique_key;
		public int country_id;
		public int equip_num;
		public bool is_win;
		public string ratio;
	}
}
