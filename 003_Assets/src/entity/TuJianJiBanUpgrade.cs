/*
 * Per-level data for a jiban: required tujian level plus four hashtables of attributes and
 * effects.
 */
using System.Collections;

namespace entity
{
	public class TuJianJiBanUpgrade
	{
		public int id;

		public int jiban_id;

		public int level;

		public int tujian_level;

		public Hashtable add_attr;

		public Hashtable fight_effect;

		public Hashtable heti_nei_effect;

		public Hashtable heti_wai_effect;
	}
}
