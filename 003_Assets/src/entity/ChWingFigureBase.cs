/*
 * Base row for one wing figure: name, sort id, picture and 3D sources, prof, suit, quality and a
 * Hashtable of effect values.
 */
using System.Collections;

namespace entity
{
	public class ChWingFigureBase
	{
		public int id;
		public string name;
		public int sort_id;
		public int source_pic;
		public int source_3D;
		public Hashtable effect_values;
		public int prof;
		public int suit_id;
		public int quality;
	}
}
