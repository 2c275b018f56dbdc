/*
 * Constants for a guess feature: caps, win state codes, top list sizes and a mark cooldown, plus
 * one untyped config field.
 */
namespace entity
{
    using System.Runtime.CompilerServices;

    public class ShenYuGuessDef
    {
        public const int SHENYU_GUESS_MAX_NUM = 5;
        public const int SHENYU_GUESS_MAX_SILVER = 0x7A120;
        public const int SHENYU_GUESS_TARGET_MAX_NUM = 50;
        /// <summary>
        /// The win state codes skip 1, and the in-progress value of 100 sits apart from them.
        /// </summary>
        public const int SHENYU_GUESS_WIN_STATE_NONE = 0;
        public const int SHENYU_GUESS_WIN_STATE_2 = 2;
        public const int SHENYU_GUESS_WIN_STATE_3 = 3;
        public const int SHENYU_GUESS_WIN_STATE_ING = 100;
        public const int SHENYU_GUESS_ALL_TOP_NUM = 3;
        public const int SHENYU_GUESS_SERVER_TOP_NUM = 5;
        public const int SHENYU_GUESS_MARK_CD = 5;
        public object shenyu_reward_config;
    }
}
