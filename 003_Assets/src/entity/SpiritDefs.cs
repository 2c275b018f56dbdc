/*
 * Spirit constants: two sort ids, zhenfa id start and end, and per-level merge silver.
 */
namespace entity
{
    public class SpiritDefs
    {
        public const int SORT_ID_GUANGMING = 1;
        public const int SORT_ID_ANYE = 2;

        public const int ZHENFA_ID_START = 0;
        public const int ZHENFA_ID_END = 2;

        public const int EAT_SPIRIT_NEED_SILVER = 5000; // 合体每级需要的银币

    }
}
