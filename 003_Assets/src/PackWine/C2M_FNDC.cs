/*
 * Describes a wire message holding three lists of award entries and exposes them as plain
 * read/write properties. The schema lives in the static gs_PBMsgInfo field and is built lazily.
 * GetPBMsgInfo creates a throwaway SchemaMessageLoadHelper, and that class's static constructor
 * fills in the package name, message name, creation type and three repeated fields, then calls
 * AddFldInfoFinished. The first two fields embed the schema of PackChristmas.SnowmanAwardInfo and
 * the third that of PackChristmas.SnowmanRankAwardInfo, so building this schema also asks for
 * theirs. An instance holds nothing else, and its lists start out null.
 */
namespace PackWine
{
    /// <summary>
    /// Defines the <see cref="B2C_MAKE_WINE_AWARD_INFO" />
    /// </summary>
    public class B2C_MAKE_WINE_AWARD_INFO : PBBase.IPBData
    {
        /// <summary>
        /// Defines the gs_PBMsgInfo
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Defines the _award_random
        /// </summary>
        private System.Collections.Generic.List<PackChristmas.SnowmanAwardInfo> _award_random;

        /// <summary>
        /// Defines the _award_fixed
        /// </summary>
        private System.Collections.Generic.List<PackChristmas.SnowmanAwardInfo> _award_fixed;

        /// <summary>
        /// Defines the _award_rank
        /// </summary>
        private System.Collections.Generic.List<PackChristmas.SnowmanRankAwardInfo> _award_rank;

        /// <summary>
        /// Defines the <see cref="SchemaMessageLoadHelper" />
        /// </summary>
        class SchemaMessageLoadHelper
        {
            /// <summary>
            /// Initializes static members of the <see cref="SchemaMessageLoadHelper"/> class.
            /// </summary>
            static SchemaMessageLoadHelper()
            {
                // Runs at most once per application domain, on the first `new
                // SchemaMessageLoadHelper()`. Later instances do not rerun it, so this is the only
                // place gs_PBMsgInfo of this class is assigned.
                B2C_MAKE_WINE_AWARD_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // Package name and message name both come from AiVF0Wc6T, each with its own
                // integer argument.
                B2C_MAKE_WINE_AWARD_INFO.gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(193746);
                B2C_MAKE_WINE_AWARD_INFO.gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194096);
                B2C_MAKE_WINE_AWARD_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MAKE_WINE_AWARD_INFO);
                {
                    // Tag 1 is a List<SnowmanAwardInfo>. Calling SnowmanAwardInfo.GetPBMsgInfo()
                    // here makes that type's schema part of this field, so it is resolved before
                    // the field is added. The third and fourth arguments are true for all three
                    // list fields in this message.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        1,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58948),
                        true,
                        true,
                        PackChristmas.SnowmanAwardInfo.GetPBMsgInfo(),
                        typeof(System.Collections.Generic.List<PackChristmas.SnowmanAwardInfo>),
                        21,
                        false,
                        false
                    );
                    B2C_MAKE_WINE_AWARD_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        2,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58976),
                        true,
                        true,
                        PackChristmas.SnowmanAwardInfo.GetPBMsgInfo(),
                        typeof(System.Collections.Generic.List<PackChristmas.SnowmanAwardInfo>),
                        21,
                        false,
                        false
                    );
                    B2C_MAKE_WINE_AWARD_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Tag 3 switches to SnowmanRankAwardInfo: both the nested schema and the
                    // List<> field type name that class, while tags 1 and 2 name SnowmanAwardInfo.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        3,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59546),
                        true,
                        true,
                        PackChristmas.SnowmanRankAwardInfo.GetPBMsgInfo(),
                        typeof(System.Collections.Generic.List<PackChristmas.SnowmanRankAwardInfo>),
                        21,
                        false,
                        false
                    );
                    B2C_MAKE_WINE_AWARD_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                // Called once, after all three AddFldInfo calls, so any new field registration
                // belongs above this call.
                B2C_MAKE_WINE_AWARD_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="B2C_MAKE_WINE_AWARD_INFO"/> class.
        /// </summary>
        public B2C_MAKE_WINE_AWARD_INFO()
        {
        }

        /// <summary>
        /// The GetPBMsgInfo
        /// </summary>
        /// <returns>The <see cref="PBBase.CPBMessageInfo"/></returns>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (true)
            {
                // gs_PBMsgInfo stays null until the helper's static constructor has run, so this
                // check decides whether the schema still needs building. After the first call it
                // is skipped and the cached object is returned.
                if (B2C_MAKE_WINE_AWARD_INFO.gs_PBMsgInfo == null)
                {
                    // The instance itself is discarded; constructing it only serves to trigger the
                    // static constructor that fills gs_PBMsgInfo.
                    var helper = new SchemaMessageLoadHelper();
                }
            }

            return B2C_MAKE_WINE_AWARD_INFO.gs_PBMsgInfo;
        }

        /// <summary>
        /// Gets or sets the award_random
        /// </summary>
        public System.Collections.Generic.List<PackChristmas.SnowmanAwardInfo> award_random
        {
            get
            {
                // Returns the stored reference, which is null until something assigns a list,
                // because neither the constructor nor the schema setup creates one; the same holds
                // for award_fixed and award_rank.
                return this._award_random;
            }

            set
            {
                this._award_random = value;
            }
        }

        /// <summary>
        /// Gets or sets the award_fixed
        /// </summary>
        public System.Collections.Generic.List<PackChristmas.SnowmanAwardInfo> award_fixed
        {
            get
            {
                return this._award_fixed;
            }

            set
            {
                this._award_fixed = value;
            }
        }

        /// <summary>
        /// Gets or sets the award_rank
        /// </summary>
        public System.Collections.Generic.List<PackChristmas.SnowmanRankAwardInfo> award_rank
        {
            get
            {
                return this._award_rank;
            }

            set
            {
                this._award_rank = value;
            }
        }
    }
}
