namespace entity
{
	/// <summary>
	/// Pairs a cid with an item_id that is stored as a string rather than an int.
	/// </summary>
	public class WedRing
	{
		public int cid;
		public string item_id;
	}
}
