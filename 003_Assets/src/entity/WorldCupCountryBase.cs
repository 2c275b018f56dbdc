namespace entity
{
	/// <summary>
	/// Holds one country row: id, title and group_id.
	/// </summary>
	public class WorldCupCountryBase
	{
		public int id;
		public string title;
		public int group_id;
	}
}
