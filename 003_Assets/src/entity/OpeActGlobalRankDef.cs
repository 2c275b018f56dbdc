/*
 * One rank band, from rank_begin to rank_end, with a title and a list of OpeActGlobalEquipInfo
 * entries.
 */
using System.Collections.Generic;

namespace entity
{
	public class OpeActGlobalRankDef
	{
		public int id;
		public int sort_id;
		public int rank_begin;
		public int rank_end = 0;
		public string title;
		public List<OpeActGlobalEquipInfo> equips;
	}
}
