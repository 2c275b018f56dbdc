/*
 * Describes one gene cross entry, with its effect values and base effects held in untyped
 * collections.
 */
using System.Collections;

namespace entity
{
	public class GeneCross
	{
		public int id;
		public string effect_type;
		public ArrayList effect_values;
		public Hashtable base_effect;
	}
}
