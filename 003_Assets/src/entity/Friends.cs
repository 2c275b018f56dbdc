/*
 * Holds a player's friend record in two forms: the raw list strings, and typed FriendsData lists
 * for friends, the black list and enemies.
 */
using System.Collections.Generic;

namespace entity
{
	public class Friends
	{
		public int id;

		public string unique_key;

		public int player_id;

		public string nick;

		public int vip;

		public string friend_list;

		public string black_list;

		public string enemy_list;

		public string friend_request_log;

		public int is_hefu;

		public List<FriendsData> arr_friend;

		public List<FriendsData> arr_black;

		public List<FriendsData> arr_enemy;
	}
}
