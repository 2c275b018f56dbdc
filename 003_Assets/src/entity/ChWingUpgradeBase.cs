/*
 * Base row for wing upgrades by prof and quality: max level, an exp base and add with an ArrayList
 * of extra adds, and Hashtables of base, grow and per-level effect values and figures.
 */
using System.Collections;

namespace entity
{
	public class ChWingUpgradeBase
	{
		public int id;
		public string name;
		public int prof;
		public int quality;
		public int max_level;
		public int upgrade_exp_base;
		public int upgrade_exp_add;
		public ArrayList upgrade_exp_add_ex;
		public Hashtable base_effect_values;
		public Hashtable grow_effect_values;
		public Hashtable level_addi_effect_values;
		public Hashtable figure;
		public int wing_figure;
	}
}
