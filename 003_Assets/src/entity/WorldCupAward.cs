namespace entity
{
	using System.Collections;

	/// <summary>
	/// Holds one award row: a type, a description and a reward Hashtable that starts as null.
	/// </summary>
	public class WorldCupAward
	{
		public int id;
		public int type;
		public string desc;
		public Hashtable reward;
	}
}
