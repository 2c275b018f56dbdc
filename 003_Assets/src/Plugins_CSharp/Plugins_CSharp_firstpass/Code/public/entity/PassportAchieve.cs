/*
 * Plain data record for one passport achievement row. Its rewards field is an untyped ArrayList,
 * so callers must cast its elements.
 */
using System.Collections;

namespace entity
{
	public class PassportAchieve
	{
		public int id;

		public string name;

		public int passport_cnt;

		public int achieve_id;

		public string cond;

		public int cond_value;

		public ArrayList rewards;
	}
}
