/*
 * Lists 21 ZhanBu type codes as int constants running without gaps from 1000 to 1020.
 */
namespace entity
{
    public class ZhanBuDefs
    {
        /// <summary>
        /// The codes start at 1000 rather than 0, so an int left at its default of 0 matches none
        /// of them, not even ZHANBU_TYPE_NONE.
        /// </summary>
        public const int ZHANBU_TYPE_NONE = 1000;
        public const int ZHANBU_TYPE_HEROIC = 1001;
        public const int ZHANBU_TYPE_GANGWAR = 1002;
        public const int ZHANBU_TYPE_DAILY_TASK = 1003;
        public const int ZHANBU_TYPE_LIANZHAN = 1004;
        public const int ZHANBU_TYPE_2V2 = 1005;
        public const int ZHANBU_TYPE_DUOBAO = 1006;
        public const int ZHANBU_TYPE_BABLE = 1007;
        public const int ZHANBU_TYPE_LABA_FREE = 1008;
        public const int ZHANBU_TYPE_MINERAL_WAR = 1009;
        public const int ZHANBU_TYPE_SUBLINE = 1010;
        public const int ZHANBU_TYPE_LINWEI_TASK = 1011;
        public const int ZHANBU_TYPE_BOSS_HOME = 1012;
        public const int ZHANBU_TYPE_OUTDOOR_BOSS = 1013;
        public const int ZHANBU_TYPE_DAOJIANJUE = 1014;
        public const int ZHANBU_TYPE_3V3 = 1015;
        public const int ZHANBU_TYPE_VIT_FREE = 1016;
        public const int ZHANBU_TYPE_GANG_DRAGON = 1017; //公会之战进入前的占卜
        public const int ZHANBU_TYPE_JIEBIAO = 1018;
        public const int ZHANBU_TYPE_YUEKA = 1019; //cms月卡
        /// <summary>
        /// Being const, each value is compiled into the code that uses it and can serve as a switch
        /// case label, so changing one means rebuilding those callers.
        /// </summary>
        public const int ZHANBU_TYPE_DAHANGHAI = 1020;
    }
}
