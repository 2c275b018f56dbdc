/*
 * Fixed hole and unlock numbers as compile-time constants, plus one untyped rand_config field.
 */
namespace entity
{
    public class YueqiDefs
    {
        public const int MAX_HOLE_NUM = 5;
        public const int DEFAULT_HOLE_NUM = 3;

        public const int UNLOCK_4_LV = 5;
        public const int UNLOCK_5_LV = 10;

        public object rand_config;
    }
}
