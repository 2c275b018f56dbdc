namespace entity
{
	/// <summary>
	/// Pairs a skill_id with one float parameter.
	/// </summary>
	public class YalongSKillEx
	{
		public int skill_id;
		public float param1;
	}
}
