
/*
 * Holds fifteen int stats: the flat EffectType stats from max_hp to luck, plus addi_harm_perc and
 * reduce_harm_perc, so every value is whole.
 */
namespace entity
{
	public class EffectsForFight
	{
		public int max_hp;

		public int max_attack;

		public int min_attack;

		public int defence_phy;

		public int defence_magic;

		public int douzhi;

		public int critical_hit;

		public int dodge;

		public int parry;

		public int addi_harm;

		public int addi_harm_perc;

		public int reduce_harm;

		public int reduce_harm_perc;

		public int kill_force;

		public int luck;
	}
}
