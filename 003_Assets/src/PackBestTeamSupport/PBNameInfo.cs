// 协议的包名、消息名、字段名 (字段名即消息类的属性名)
namespace PackBestTeamSupport
{
    /// <summary>
    /// Each nested class is named after a message and holds MSG, whose text equals that class name,
    /// plus one constant per field. PKG holds the package text used as strPkgName by this
    /// namespace's messages.
    /// </summary>
    public static class PBNameInfo
    {
        /// <summary>
        /// These are const, so their text is copied into the calling code when it compiles; a
        /// changed value only reaches callers after they are rebuilt.
        /// </summary>
        public static class B2C_BEST_TEAM_SUPPORT_GET
        {
            public const string LEVEL_KEY = "level_key";
            public const string MSG = "B2C_BEST_TEAM_SUPPORT_GET";
            public const string SUPPORT_INFO = "support_info";
        }
        public static class B2C_BEST_TEAM_SUPPORT_TEAM
        {
            public const string LEVEL_KEY = "level_key";
            public const string MSG = "B2C_BEST_TEAM_SUPPORT_TEAM";
            public const string SUPPORT_INFO = "support_info";
        }
        public static class BestTeamSupportInfo
        {
            public const string KEY = "key";
            public const string MSG = "BestTeamSupportInfo";
            public const string SILVER = "silver";
            public const string TEAM_ID = "team_id";
            public const string TOP_N = "top_n";
        }
        public static class C2B_BEST_TEAM_SUPPORT_TEAM
        {
            public const string JIE = "jie";
            public const string KEY = "key";
            public const string LEVEL_KEY = "level_key";
            public const string MSG = "C2B_BEST_TEAM_SUPPORT_TEAM";
            public const string SILVER = "silver";
            public const string TEAM_ID = "team_id";
            public const string TOP_N = "top_n";
        }
        public static class C2PKB_BEST_TEAM_GET_SUPPORT_TOPLIST
        {
            public const string MSG = "C2PKB_BEST_TEAM_GET_SUPPORT_TOPLIST";
        }
        public static class PKG
        {
            /// <summary>
            /// Same text as the strPkgName set in BestTeamSupportToplist and
            /// PKB2C_BEST_TEAM_GET_SUPPORT_TOPLIST.
            /// </summary>
            public const string PB_PACK_BEST_TEAM_SUPPORT = "PackBestTeamSupport";
        }
    }
}
