/*
 * Collects friend-system codes: operation types, local or remote friend type, list sort ids,
 * intimacy add levels and activity ids, plus size limits such as the default friend and black-list
 * counts.
 */
namespace entity
{
	public class FriendDefs
	{
		public const int OP_TYPE_ADD = 1;

		public const int OP_TYPE_FOCUS = 2;

		public const int OP_TYPE_CANCLE_FOCUS = 3;

		public const int OP_TYPE_DELETE = 4;

		public const int FRIEND_TYPE_LOCAL = 1;

		public const int FRIEND_TYPE_REMOTE = 2;

		public const int FRIEND_PROF_PER_SIZE = 20;

		public const int DEFAULT_FRIEND_NUM = 40;

		public const int FRIEND_SORT_ID_FRIEND = 1;

		public const int FRIEND_SORT_ID_ENEMY = 2;

		public const int FRIEND_SORT_ID_BLACK = 3;

		public const int FRIEND_REQUEST_LOG_NUM = 20;

		/// <summary>
		/// The three intimacy add levels are 1, 2 and 3, in increasing order.
		/// </summary>
		public const int ADD_INITMACY_LEVLE1 = 1;

		public const int ADD_INITMACY_LEVLE2 = 2;

		public const int ADD_INITMACY_LEVLE3 = 3;

		public const int FRIEND_ACT_TYPE_ID_SUBLINE = 1;

		public const int FRIEND_ACT_TYPE_ID_LINWEI = 2;

		public const int DEFAULT_BLACK_NUM = 10;

		/// <summary>
		/// FIREND_PRESENT_CONTENT_MAX_LENGTH below caps present content at 30.
		/// </summary>
		public const int FIREND_PRESENT_EQUIP_ID = 21011054;

		public const int FIREND_PRESENT_CONTENT_MAX_LENGTH = 30;

		public object sort_id2_field;

		public object add_initmacy_counter;

		public object add_initmacy_vip_func_id;

		public object act_add_initmacy_map;
	}
}
