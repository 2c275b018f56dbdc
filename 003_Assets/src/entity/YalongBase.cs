namespace entity
{
	using System.Collections;

	/// <summary>
	/// Holds one configuration row: quality, level cap, exp, base stats and resource ids. skills
	/// and effect_ranges are untyped ArrayLists that stay null until assigned.
	/// </summary>
	public class YalongBase
	{
		public int id;
		public string title;
		public int quality;
		public int max_level;
		public int exp;
		public ArrayList skills;
		public int default_fc;
		public int base_id;
		public int base_max_hp;
		public int base_min_attack;
		public int base_max_attack;
		public int base_defence_phy;
		public int base_defence_magic;
		public int base_addi_harm;
		public int base_reduce_harm;
		public int res_id;
		public int qiyue_res_id;
		public ArrayList effect_ranges;
	}
}
