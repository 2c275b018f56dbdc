/*
 * Plain data row for one charm ranking reward, filled field by field.
 */
namespace entity
{
	/// <summary>
	/// 魅力排名奖励
	/// </summary>
	public class CharmReward
	{
		public int id;
		public int rankb;
		public int ranke;
		public string desc;
		public string reward;
	}
}
