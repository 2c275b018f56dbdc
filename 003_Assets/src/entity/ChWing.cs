/*
 * Wing state of level, quality, exp values and figure choices, mixing typed List<int> figure lists
 * with an untyped exp_figures Hashtable.
 */
using System.Collections.Generic;
using System.Collections;

namespace entity
{
	public class ChWing
	{	
		public int level;
		public int quality;
		public int eat_exp;
		public int total_exp;
		public int figure;
		public bool is_show;
		public int fight_capacity;
		public int leave_exp;
		public List<int> figure_list;
		public Hashtable exp_figures;
		public List<int> all_figures;
	}
}
