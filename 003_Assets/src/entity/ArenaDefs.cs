/*
 * Arena tuning constants: a 600 detail refresh interval, an endurance cost of 2 per fight, 30 kept
 * fight logs and a starting rank of 1003.
 */
namespace entity
{
    public class ArenaDefs
    {
        public const int ARENA_CH_DETAIL_UPDATE_INTERVAL = 600;
        public const int PK_NEED_ENDURANCE = 2;
        public const int MIAOSHA_NEED_BEYOND_FC_PERC = 0;
        public const int RAND_REWARD_BAODI_TIMES = 500;
        public const int ARENA_MAP_ID = 1;
        public const int PK_LOG_NUM = 30;
        public const int ARENA_CH_RANK_INIT = 1003;
    }
}
