namespace entity
{
	/// <summary>
	/// Holds an id with begin and end dates, stored as strings rather than time values.
	/// </summary>
	public class WorldCupFinalGuess
	{
		public int id;
		public string begin_date;
		public string end_date;
	}
}
