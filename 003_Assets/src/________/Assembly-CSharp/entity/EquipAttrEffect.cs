
/*
 * Holds thirteen int stats, the flat EffectType codes from max_hp through luck, with no percentage
 * or speed fields.
 */
namespace entity
{
	public class EquipAttrEffect
	{
		public int max_attack;

		public int dodge;

		public int douzhi;

		public int kill_force;

		public int addi_harm;

		public int parry;

		public int critical_hit;

		public int min_attack;

		public int luck;

		public int defence_phy;

		public int defence_magic;

		public int reduce_harm;

		public int max_hp;
	}
}
