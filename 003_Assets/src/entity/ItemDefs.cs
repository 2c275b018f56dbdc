/*
 * Item constants: lifetimes, sort ids, function ids, pickup modes and gather sort ids.
 */
namespace entity
{
	public class ItemDefs
	{
		/// <summary>
		/// The two lifetimes are 30000 and 60000, so a drop pack lasts twice as long as a scene
		/// buffer, measured in the same unit.
		/// </summary>
		public const int SCENE_BUFFER_LIVE_TIME = 30000;
		public const int DROP_PACK_LIFE_DURATION = 60000;
		public const int ITEM_SORT_ID_EQUIP = 1;
		public const int ITEM_SORT_ID_GATHER = 2;
		public const int ITEM_SORT_ID_SCENE_BUFFER = 3;
		public const int ITEM_SORT_ID_BUJIZHAN = 4;
		/// <summary>
		/// Function ids do not line up with sort ids: GATHER is sort 2 but function 3, and
		/// SCENE_BUFFER is sort 3 but function 2.
		/// </summary>
		public const int ITEM_FUNC_ID_EQUIP = 1;
		public const int ITEM_FUNC_ID_SCENE_BUFFER = 2;
		public const int ITEM_FUNC_ID_GATHER = 3;
		public const int ITEM_FUNC_ID_SCENE_BUFFER_GATHER = 4;
		public const int ITEM_PICKUP_MODE_NONE = 0;
		public const int ITEM_PICKUP_MODE_FREE = 1;
		public const int ITEM_PICKUP_MODE_OWN = 2;
		public const int GATHER_SORT_ID_NORMAL = 0;
		public const int GATHER_SORT_ID_CALL_BUFF = 1;
		public const int GATHER_SORT_ID_SCENE_REWARDBOX = 2;
		public object limit_pickup_max_num_confs;
	}
}
