/*
 * Holds one item's enhancement state as public fields with no behaviour; the list, Hashtable and
 * fumo fields start null, so readers must check them before use.
 */
using System.Collections;
using System.Collections.Generic;

namespace entity
{
	public class ChItemStrong
	{
		public int order_by = 0;
		public int level = 0;
		public int jl_lev = 0;
		public int proba = 0;
		public int hole_num = 0;
		public List<int> embed_jewel_ids = null;
		public List<int> hole_poss = null;
		public List<int> jewel_bless_levs = null;
		public Hashtable strong_effect_values = null;
		public List<chItemBarFumo> fumo = null;
		public int exp = 0;
		public int tupo_level = 0;
	}
}
