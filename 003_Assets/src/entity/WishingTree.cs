namespace entity
{
	using System.Collections;

	/// <summary>
	/// Holds a title, a day count and a Hashtable of equips that is null until set.
	/// </summary>
	public class WishingTree
	{
		public int id;
		public string title;
		public int day_num;
		public Hashtable equips;
	}
}
