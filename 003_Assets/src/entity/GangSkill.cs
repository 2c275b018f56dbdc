/*
 * Plain data record for one GangSkill level, holding its silver cost and two effect sets.
 */
namespace entity
{
	public class GangSkill
	{
		public int id;
		public int level;
		public int upgrade_silver;
		/// <summary>
		/// Both effect sets start as empty objects, never null.
		/// </summary>
		public EquipAttrEffect base_effect_values = new EquipAttrEffect();
		public EquipAttrEffect job_effect_values = new EquipAttrEffect();
	}
}
