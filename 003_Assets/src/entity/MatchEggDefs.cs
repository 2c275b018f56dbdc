/*
 * Fixed values for rooms: three equip ids, use flags, room statuses and the first VIP room id,
 * 100.
 */
namespace entity
{
    public class MatchEggDefs
    {

        /// <summary>
        /// The three equip ids are consecutive, 21010500 to 21010502, with time_reduce_equipid
        /// last.
        /// </summary>
        public const int chosed_equipid = 21010500;
        public const int good_fuhuaqi_equipid = 21010501;

        /// <summary>
        /// ROOM_CANUSE is 1 and ROOM_NOTUSE is 2.
        /// </summary>
        public const int ROOM_CANUSE = 1;

        public const int ROOM_ID_VIP_BEGIN = 100;

        public const int ROOM_NOTUSE = 2;

        public const int ROOM_STATUS_EGGING = 3;

        public const int ROOM_STATUS_EGGINGEND = 4;

        /// <summary>
        /// The room statuses run free 1, putted 2, egging 3, eggingend 4.
        /// </summary>
        public const int ROOM_STATUS_FREE = 1;

        public const int ROOM_STATUS_PUTTED = 2;
        public const int time_reduce_equipid = 21010502;
    }
}
