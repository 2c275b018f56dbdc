/*
 * Holds a friend record's lists as strings, along with its id, VIP level and is_hefu flag.
 */
namespace entity
{
	public class FriendForDB
	{
		public string black_list;

		public int is_hefu;

		public string friend_request_log;

		public int id;

		public int vip;

		public string friend_list;

		public string enemy_list;
	}
}
