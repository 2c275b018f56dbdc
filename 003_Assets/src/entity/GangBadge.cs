/*
 * Maps a badge id to a description and a res_id.
 */
namespace entity
{
	public class GangBadge
	{
		public int id;

		public string desc;

		public string res_id;
	}
}
