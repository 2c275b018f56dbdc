/*
 * Integer constants for the Christmas event: caps for gift box ids, sign-in days, snowman steps
 * and rank entries, plus the range of sign style ids.
 */
namespace entity
{
    public class ChristmasDef
    {
        public const int CHRISTMAS_GIFT_EXCHANGE_MAX_BOX_ID = 4;
        public const int CHRISTMAS_SIGN_DAY_MAX = 6;
        public const int CHRISTMAS_SIGN_DAY_PREVIEW = 1;
        public const int CHRISTMAS_MAKE_SNOWMAN_MAX_STEP = 4;
        public const int CHRISTMAS_MAKE_SNOWMAN_DAY_PREVIEW = 1;
        public const int CHRISTMAS_MAKE_SNOWMAN_MAX_RANK_NUM = 10;
        public const int CHRISTMAS_MAKE_SNOWMAN_GET_SCORE = 10;
        public const int CHRISTMAS_MAKE_SNOWMAN_PROGRESS_SCORE = 10;
        /// <summary>
        /// BEGIN and END bound the sign style ids inclusively: BEGIN equals LOVER (1) and END
        /// equals HALLOWEEN (9), so a loop from BEGIN to END visits all nine styles.
        /// </summary>
        public const int CHRISTMAS_SIGN_STYLE_ID_BEGIN = 1;
        public const int CHRISTMAS_SIGN_STYLE_ID_LOVER = 1;
        public const int CHRISTMAS_SIGN_STYLE_ID_ZHOUNIANQING = 2;
        public const int CHRISTMAS_SIGN_STYLE_ID_ACT_COMMON = 3;
        public const int CHRISTMAS_SIGN_STYLE_ID_ACT_WINE = 4;
        public const int CHRISTMAS_SIGN_STYLE_ID_CHRISTMAS = 5;
        public const int CHRISTMAS_SIGN_STYLE_ID_FUHUO = 6;
        public const int CHRISTMAS_SIGN_STYLE_ID_FOOD = 7;
        public const int CHRISTMAS_SIGN_STYLE_ID_FLOWERS = 8;
        public const int CHRISTMAS_SIGN_STYLE_ID_HALLOWEEN = 9;
        public const int CHRISTMAS_SIGN_STYLE_ID_END = 9;
        public ChristmasDef()
        {
        }
    }
}
