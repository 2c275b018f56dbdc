namespace entity
{
	/// <summary>
	/// Holds one ranked entry: rank, nick, win count, equip count and gcid.
	/// </summary>
	public class WorldCupGuessToplist
	{
		public int rank;
		public string nick;
		public int win_num;
		public int equip_num;
		public int gcid;
	}
}
