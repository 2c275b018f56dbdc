/*
 * Groups effect data that is not a plain number: four dragon ints, four EffectsExShenji records, a
 * dragon stamp, BianshenSkill entries, a Yueqi, YalongSKillEx entries and goddess skills. Every
 * reference field stays null until assigned.
 */
using System.Collections.Generic;

namespace entity
{
	public class EffectsEx
	{
		public int dragon_kai;

		public int dragon_xi;

		public int dragon_nilin;

		public int dragon_xue;

		public EffectsExShenji ch_shenji;

		public EffectsExShenji fp_shenji;

		public EffectsExShenji htn_shenji;

		public EffectsExShenji htw_shenji;

		public EffectsDragonStamp dragon_stamp;

		public BianshenSkill bs_skill;

		public BianshenSkill bs_skill_ex;

		public List<BianshenSkill> bs_skill_exs;

		public Yueqi yueqi;

		public List<YalongSKillEx> yl_skills;

		public List<BianshenSkill> goddess_skills;
	}
}
