/*
 * Three constants and an untyped field; BOSSTIME_START is 12, while BOSSTIME_END is 2.
 */
namespace entity
{
    public class ShenyuanDefs
    {
        public const int RELIVE_AFTER_DEAD = 0x294;
        public const int BOSSTIME_START = 12;
        public const int BOSSTIME_END = 2;
        public object child_game_type_id_2_max_level;
    }
}
