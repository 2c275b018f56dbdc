namespace entity
{
	/// <summary>
	/// Holds one row linking a unique_key to two country ids and to string begin and end dates.
	/// </summary>
	public class WorldCupTeamBase
	{
		public int id;
		public int unique_key;
		public int country_id1;
		public int country_id2;
		public string begin_date;
		public string end_date;
	}
}
