/*
 * Links a toplist rank to a title id and a player nick.
 */
namespace entity
{
	public class GangTotemToplistTitle
	{
		public int rank;
		public int title_id;
		public string nick;
	}
}
