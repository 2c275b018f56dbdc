namespace entity
{
	/// <summary>
	/// Holds one row giving the exp value for a level under an id.
	/// </summary>
	public class YalongUpgrade
	{
		public int id;
		public int level;
		public int exp;
	}
}
