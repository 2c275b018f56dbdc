/*
 * Describes one gene entry; base_effect is an untyped Hashtable that needs casts.
 */
using System.Collections;

namespace entity
{
	public class GeneBase
	{
		public int id;
		public int type;
		public string title;
		public int exp;
		public Hashtable base_effect;
	}
}
