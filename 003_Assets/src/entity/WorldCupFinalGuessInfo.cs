namespace entity
{
	/// <summary>
	/// Holds one guess: two country ids, the bet country, equip count, a ratio string and a
	/// country_id.
	/// </summary>
	public class WorldCupFinalGuessInfo
	{
		public int unique_key;
		public int order_by;
		public int country_id1;
		public int country_id2;
		public int bet_country_id;
		public int equip_num;
		public string ratio;
		public int country_id;
	}
}
