/*
 * Describes one gang skill entry; effect_type is an untyped ArrayList whose items need casts.
 */
using System.Collections;

namespace entity
{
	public class GangSkillBase
	{
		public int id;
		public string title;
		public int res_id;
		public ArrayList effect_type;
		public string description;
	}
}
