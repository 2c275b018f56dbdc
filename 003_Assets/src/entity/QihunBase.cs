/*
 * A plain data record for one Qihun entry, with effect_values kept as an untyped Hashtable.
 */
namespace entity
{
	public class QihunBase{
		public int id;
		public string title;
		public int prof;
		public System.Collections.Hashtable effect_values;
		public int source_pic;
		public int equip_id;
		public string intro;
	}

}
