namespace entity
{
	/// <summary>
	/// Defines activity day numbers, a tab limit and a default cooldown, award states 0 to 2 and
	/// log operation types 1 to 3. It also declares one object-typed instance field that starts as
	/// null.
	/// </summary>
	public class WishingTreeDef
	{
		public const int WISHING_TREE_ACT_OPEN_DAY = 7;
		public const int WISHING_TREE_ACT_AWARD_DAY = 9;
		public const int WISHING_TREE_TAB_ID_MAX = 4;
		public const int WISHING_TREE_TAB_CD_DEFAULT = 600;
		/// <summary>
		/// The award states start at 0, so a zero-initialized field reads as AWARD_STATE_NONE.
		/// </summary>
		public const int AWARD_STATE_NONE = 0;
		public const int AWARD_STATE_NO_FETCH = 1;
		public const int AWARD_STATE_FETCHED = 2;
		public const int WISHING_TREE_DO_LOG_OP_TYPE_WISHING = 1;
		public const int WISHING_TREE_DO_LOG_OP_TYPE_CANCLE = 2;
		public const int WISHING_TREE_DO_LOG_OP_TYPE_AWARD = 3;
		public object wishing_tree_tab_cd_map;
	}
}
