/*
 * Describes one entry in a friend, black or enemy list: identity keys, nick, times, online state,
 * profile fields, intimacy, and whether both sides are friends.
 */
namespace entity
{
	public class FriendsData
	{
		public string friend_unique_key;

		public ulong friend_gcid;

		public string friend_nick;

		public int focus_time;

		public int last_talk_time;

		public int make_friends_time;

		public int friend_type;

		public bool is_online;

		public int vip_level;

		public int gender;

		public int prof;

		public int intimacy;

		public bool is_both_friends;

		public int friend_cid;

		public int level;

		public int mineral_help_time;

		public int head_id;
	}
}
