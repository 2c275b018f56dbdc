/*
 * Constants for two sort ids, five event sort ids (1 to 5), EVENT_RANDOM_NUM and HOLE_NUM.
 */
namespace entity
{
    public class DamaoxianDefs
    {
        public const int SORT_ID_DAILY_TASK = 1;
        public const int SORT_ID_DAMAOXIAN = 2;
        public const int EVENT_SORT_ID_SUPER_SHAIZI = 1;
        public const int EVENT_SORT_ID_JIYU = 2;
        public const int EVENT_SORT_ID_TASK = 3;
        public const int EVENT_SORT_ID_REWARD = 4;
        public const int EVENT_SORT_ID_DEST = 5;
        public const int EVENT_RANDOM_NUM = 2;
        public const int HOLE_NUM = 28;
        /// <summary>
        /// An instance field typed object, unlike the constants, so reading it needs an instance
        /// and a cast.
        /// </summary>
        public object sortid_2_event_num;
    }
}
