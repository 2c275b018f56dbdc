/*
 * Horse upgrade row for one level: speed at that level, required experience and required equipment
 * quality.
 */
namespace entity
{
	public class HorseUpgradeBase
	{
		public int id;
		public int level;
		public float speed;
		public int need_exp;
		public int need_equip_quality;
	}
}
