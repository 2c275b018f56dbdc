/*
 * Holds one gene level's exp, with its added and total effects in untyped Hashtables.
 */
using System.Collections;

namespace entity
{
	public class GeneUpgrade
	{
		public int id;
		public int level;
		public int exp;
		public Hashtable addi_effect;
		public Hashtable total_effect;
	}
}
