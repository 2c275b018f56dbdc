/*
 * Configuration row for one undercroft entry: reward amounts, a difficulty ratio, a boss flag
 * stored as an int, and float combat stats.
 */
namespace entity
{
	public class UndercroftBase
	{
		public int id;

		public int yestoday_exp;

		public int yestoday_fhq;

		public int first_gold;

		public int first_exp;

		public float difficult_ratio;

		/// <summary>
		/// Stored as an int rather than a bool.
		/// </summary>
		public int is_boss;

		public int miaosha_fc;

		public string scenario_param;

		public int level;

		public float max_hp;

		public float dodge;

		public float addi_harm;

		public float parry;

		public float douzhi;

		public float attack;

		public float defence_phy;

		public float defence_magic;

		public float critical_hit;

		public float luck;

		public float reduce_harm;
	}
}
