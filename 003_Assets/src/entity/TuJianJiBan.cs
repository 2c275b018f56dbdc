/*
 * Data record grouping a list of tujian ids under one nick.
 */
using System.Collections;

namespace entity
{
	public class TuJianJiBan
	{
		public int id;

		public int sort_id;

		public string nick;

		public ArrayList tujian_ids;
	}
}
