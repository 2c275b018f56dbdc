/*
 * Defines integer constants for event wanfa base sort ids, sub sort ids, sub statuses and a common
 * maximum number.
 */
namespace entity
{
    /// <summary>
    /// 消息定义
    /// </summary>
    public class EventWanfaDef
    {
		public  const int EVENT_WANFA_BASE_SORT_ID_FOREVER = 1;
		public  const int EVENT_WANFA_BASE_SORT_ID_ACT = 2;
		public  const int EVENT_WANFA_BASE_SORT_ID_RARE = 3;
		/// <summary>
		/// Sub sort ids restart at 1, so they overlap the base sort id values numerically.
		/// </summary>
		public  const int EVENT_WANFA_SUB_SORT_ID_TOLLGATE = 1;
		public  const int EVENT_WANFA_SUB_SORT_ID_BOSS = 2;
		public  const int EVENT_WANFA_SUB_SORT_ID_SHOUHU = 3;
		public  const int EVENT_WANFA_SUB_SORT_ID_HUSONG = 4;
		public  const int EVENT_WANFA_SUB_STATUS_CHALLENGE = 1;
		public  const int EVENT_WANFA_SUB_STATUS_FINISH = 2;
		public  const int EVENT_WANFA_BASE_COMMON_MAX_NUM = 3;
    }
}
