/*
 * Element codes with begin and end bounds, ownership codes, an attribute count, level thresholds
 * and three untyped fields.
 */
namespace entity
{
    public class ShenbingDefs
    {
        /// <summary>
        /// BEGIN equals FENG and END equals HUO, so a loop from BEGIN to END inclusive visits all
        /// three elements.
        /// </summary>
        public const int SHENBING_ELEMENT_BEGIN = 1;
        public const int SHENBING_ELEMENT_FENG = 1;
        public const int SHENBING_ELEMENT_SHUI = 2;
        public const int SHENBING_ELEMENT_HUO = 3;
        public const int SHENBING_ELEMENT_END = 3;
        public const int XILIAN_OWN_CH = 1;
        public const int XILIAN_OWN_F_PET = 2;
        public const int XILIAN_OWN_HT_N = 3;
        public const int XILIAN_OWN_HT_W = 4;
        public const int XILIAN_ATTRIB_NUM = 5;
        public const int DEFAULT_SB_LV = 1;
        public const int RENAME_LEVEL = 11;
        public const int TUNSHI_LEVEL = 11;
        public object star_random;
        public object SORT_2_BAODI;
        public object SHENBING_MULTI_RATE;
    }
}
