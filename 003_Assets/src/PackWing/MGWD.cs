/*
 * Defines three wire messages. ch_wing_view_info and M2C_WING_GET_BASE_INFO carry the values named
 * by their properties: level, quality, figure, several exp counts, a uint figure list, an is_show
 * flag in the latter and a Hashtable. C2M_WING_GET_BASE_INFO carries no fields at all. Each class
 * keeps its schema in a private static gs_PBMsgInfo, which GetPBMsgInfo builds on first use by
 * creating a nested SchemaMessageLoadHelper. That helper's static constructor registers names,
 * creation type and numbered fields, then calls AddFldInfoFinished. Scalars sit in nullable
 * backing fields: some properties unwrap them with .Value and throw when unset, and others return
 * the nullable as it is.
 */
namespace PackWing
{
    /// <summary>
    /// Defines the <see cref="ch_wing_view_info" />
    /// </summary>
    public class ch_wing_view_info : PBBase.IPBData
    {
        /// <summary>
        /// Defines the gs_PBMsgInfo
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Defines the _level
        /// </summary>
        private System.Nullable<uint> _level;

        /// <summary>
        /// Defines the _quality
        /// </summary>
        private System.Nullable<uint> _quality;

        /// <summary>
        /// Defines the _figure
        /// </summary>
        private System.Nullable<uint> _figure;

        /// <summary>
        /// Defines the _fight_capacity
        /// </summary>
        private System.Nullable<uint> _fight_capacity;

        /// <summary>
        /// Defines the _figure_list
        /// </summary>
        private System.Collections.Generic.List<uint> _figure_list;

        /// <summary>
        /// Defines the _exp_figures
        /// </summary>
        private System.Collections.Hashtable _exp_figures;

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
                // Runs once, on the first `new SchemaMessageLoadHelper()` from GetPBMsgInfo.
                // Creating more helpers does not rerun it, so this is the only place the
                // gs_PBMsgInfo of ch_wing_view_info is assigned.
                ch_wing_view_info.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // The package-name argument 194148 is the same one passed by the other two classes
                // in this namespace, while each class passes its own message-name argument
                // (194168, 194274, 194322).
                ch_wing_view_info.gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194148);
                ch_wing_view_info.gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194168);
                ch_wing_view_info.gs_PBMsgInfo.tpCreateMsg = typeof(ch_wing_view_info);
                {
                    // Tags 1 to 3 are uint fields registered with false, false and no nested
                    // schema. The class has three plain-uint properties whose getters read .Value,
                    // so reading one of them before it is set throws InvalidOperationException.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        1,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566),
                        false,
                        false,
                        null,
                        typeof(uint),
                        16,
                        false,
                        false
                    );
                    ch_wing_view_info.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Name argument 44324 is also used by tag 2 of M2C_WING_GET_BASE_INFO, and
                    // 13566 by its tag 1. So these two messages share names under the same tag
                    // numbers.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        2,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44324),
                        false,
                        false,
                        null,
                        typeof(uint),
                        16,
                        false,
                        false
                    );
                    ch_wing_view_info.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Argument 194206 reappears as tag 5 of M2C_WING_GET_BASE_INFO, so the same
                    // name argument sits under different tag numbers in the two schemas.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        3,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194206),
                        false,
                        false,
                        null,
                        typeof(uint),
                        16,
                        false,
                        false
                    );
                    ch_wing_view_info.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Tag 4 differs from tags 1 to 3 only by a true fourth argument. In both data
                    // classes, a true value here goes with properties that return Nullable<uint>
                    // instead of unwrapping, and in this class that property is fight_capacity.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        4,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22600),
                        false,
                        true,
                        null,
                        typeof(uint),
                        16,
                        false,
                        false
                    );
                    ch_wing_view_info.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Tag 5 is the only field in this class with a true third argument and
                    // List<uint> as its type. The same pairing marks the list field of
                    // M2C_WING_GET_BASE_INFO.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        5,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194222),
                        true,
                        true,
                        null,
                        typeof(System.Collections.Generic.List<uint>),
                        16,
                        false,
                        false
                    );
                    ch_wing_view_info.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Tag 6 is a non-generic Hashtable registered with 12 and a true eighth
                    // argument. That combination appears in this file only here and at tag 10 of
                    // M2C_WING_GET_BASE_INFO.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        6,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194248),
                        false,
                        true,
                        null,
                        typeof(System.Collections.Hashtable),
                        12,
                        true,
                        false
                    );
                    ch_wing_view_info.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                // Called last, after all six fields have been added.
                ch_wing_view_info.gs_PBMsgInfo.AddFldInfoFinished();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ch_wing_view_info"/> class.
        /// </summary>
        public ch_wing_view_info()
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
                // Null only until the helper's static constructor has assigned the field, so later
                // calls go straight to the return.
                if (ch_wing_view_info.gs_PBMsgInfo == null)
                {
                    // The helper object is discarded, since only the static constructor it
                    // triggers matters.
                    var helper = new SchemaMessageLoadHelper();
                }
            }

            return ch_wing_view_info.gs_PBMsgInfo;
        }

        /// <summary>
        /// Gets or sets the level
        /// </summary>
        public uint level
        {
            get
            {
                // Nullable<uint>.Value throws InvalidOperationException when nothing has been
                // assigned, as on a freshly constructed instance. After `level = 7` it returns 7.
                return this._level.Value;
            }

            set
            {
                // The uint converts implicitly to Nullable<uint>, so any assignment, 0 included,
                // marks the value as present.
                this._level = value;
            }
        }

        /// <summary>
        /// Gets or sets the quality
        /// </summary>
        public uint quality
        {
            get
            {
                return this._quality.Value;
            }

            set
            {
                this._quality = value;
            }
        }

        /// <summary>
        /// Gets or sets the figure
        /// </summary>
        public uint figure
        {
            get
            {
                return this._figure.Value;
            }

            set
            {
                this._figure = value;
            }
        }

        /// <summary>
        /// Gets or sets the fight_capacity
        /// </summary>
        public System.Nullable<uint> fight_capacity
        {
            get
            {
                // Unlike level, quality and figure, this returns the nullable unchanged, so
                // callers get null instead of an exception when no value was stored.
                return this._fight_capacity;
            }

            set
            {
                this._fight_capacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the figure_list
        /// </summary>
        public System.Collections.Generic.List<uint> figure_list
        {
            get
            {
                // Null until assigned, because nothing in this class creates the list.
                return this._figure_list;
            }

            set
            {
                this._figure_list = value;
            }
        }

        /// <summary>
        /// Gets or sets the exp_figures
        /// </summary>
        public System.Collections.Hashtable exp_figures
        {
            get
            {
                // Returns the stored Hashtable reference or null. Its keys and values are typed as
                // object, so readers cast them themselves.
                return this._exp_figures;
            }

            set
            {
                this._exp_figures = value;
            }
        }
    }

    /// <summary>
    /// Defines the <see cref="C2M_WING_GET_BASE_INFO" />
    /// </summary>
    public class C2M_WING_GET_BASE_INFO : PBBase.IPBData
    {
        /// <summary>
        /// Defines the gs_PBMsgInfo
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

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
                // Builds a schema with no AddFldInfo calls, so only names and the creation type
                // are set before the field list is finished.
                C2M_WING_GET_BASE_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_WING_GET_BASE_INFO.gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194148);
                // Uses the same package-name argument as the other classes in this namespace,
                // while 194274 is this class's own message-name argument.
                C2M_WING_GET_BASE_INFO.gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194274);
                C2M_WING_GET_BASE_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_WING_GET_BASE_INFO);
                // Finishes an empty field list, which matches a class that has no properties or
                // instance fields.
                C2M_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C2M_WING_GET_BASE_INFO"/> class.
        /// </summary>
        public C2M_WING_GET_BASE_INFO()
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
                // Null until the helper's static constructor has run; afterwards the cached schema
                // is returned directly.
                if (C2M_WING_GET_BASE_INFO.gs_PBMsgInfo == null)
                {
                    var helper = new SchemaMessageLoadHelper();
                }
            }

            // Every call after the first returns the same shared schema object.
            return C2M_WING_GET_BASE_INFO.gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// Defines the <see cref="M2C_WING_GET_BASE_INFO" />
    /// </summary>
    public class M2C_WING_GET_BASE_INFO : PBBase.IPBData
    {
        /// <summary>
        /// Defines the gs_PBMsgInfo
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Defines the _level
        /// </summary>
        private System.Nullable<uint> _level;

        /// <summary>
        /// Defines the _quality
        /// </summary>
        private System.Nullable<uint> _quality;

        /// <summary>
        /// Defines the _eat_exp
        /// </summary>
        private System.Nullable<uint> _eat_exp;

        /// <summary>
        /// Defines the _total_exp
        /// </summary>
        private System.Nullable<uint> _total_exp;

        /// <summary>
        /// Defines the _figure
        /// </summary>
        private System.Nullable<uint> _figure;

        /// <summary>
        /// Defines the _fight_capacity
        /// </summary>
        private System.Nullable<uint> _fight_capacity;

        /// <summary>
        /// Defines the _leave_exp
        /// </summary>
        private System.Nullable<uint> _leave_exp;

        /// <summary>
        /// Defines the _figure_list
        /// </summary>
        private System.Collections.Generic.List<uint> _figure_list;

        /// <summary>
        /// Defines the _is_show
        /// </summary>
        private System.Nullable<bool> _is_show;

        /// <summary>
        /// Defines the _exp_figures
        /// </summary>
        private System.Collections.Hashtable _exp_figures;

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
                // Builds the ten-field schema for M2C_WING_GET_BASE_INFO once, on the first helper
                // creation.
                M2C_WING_GET_BASE_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.strPkgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194148);
                M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.strMsgName = global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194322);
                M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_WING_GET_BASE_INFO);
                {
                    // Tags 1 and 2 pass the same name arguments (13566, 44324) and flags as tags 1
                    // and 2 of ch_wing_view_info.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        1,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566),
                        false,
                        false,
                        null,
                        typeof(uint),
                        16,
                        false,
                        false
                    );
                    M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        2,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44324),
                        false,
                        false,
                        null,
                        typeof(uint),
                        16,
                        false,
                        false
                    );
                    M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Tags 3 and 4 add two false, false uint fields whose name arguments (42774,
                    // 42812) appear nowhere else in this file. This class also has two plain-uint
                    // properties, eat_exp and total_exp, that ch_wing_view_info lacks.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        3,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(42774),
                        false,
                        false,
                        null,
                        typeof(uint),
                        16,
                        false,
                        false
                    );
                    M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        4,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(42812),
                        false,
                        false,
                        null,
                        typeof(uint),
                        16,
                        false,
                        false
                    );
                    M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Tag 5 reuses argument 194206, which is tag 3 in ch_wing_view_info. Tag
                    // numbers are therefore counted per message and do not match across the two
                    // schemas.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        5,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194206),
                        false,
                        false,
                        null,
                        typeof(uint),
                        16,
                        false,
                        false
                    );
                    M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Tags 6 and 7 take a true fourth argument. This class has exactly two
                    // properties returning Nullable<uint>, fight_capacity and leave_exp, rather
                    // than unwrapping.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        6,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22600),
                        false,
                        true,
                        null,
                        typeof(uint),
                        16,
                        false,
                        false
                    );
                    M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        7,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194370),
                        false,
                        true,
                        null,
                        typeof(uint),
                        16,
                        false,
                        false
                    );
                    M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Tag 8 repeats the List<uint> registration of tag 5 in ch_wing_view_info,
                    // with the same name argument 194222.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        8,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194222),
                        true,
                        true,
                        null,
                        typeof(System.Collections.Generic.List<uint>),
                        16,
                        false,
                        false
                    );
                    M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Tag 9 is the only bool field in this file and the only one passing 17. The
                    // is_show property unwraps its Nullable<bool> with .Value, so it throws when
                    // unset.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        9,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135596),
                        false,
                        false,
                        null,
                        typeof(bool),
                        17,
                        false,
                        false
                    );
                    M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                {
                    // Tag 10 repeats the Hashtable registration of tag 6 in ch_wing_view_info,
                    // with the same name argument 194248 and the same 12 and true arguments.
                    PBBase.CPBFieldInfo tmpField = new PBBase.CPBFieldInfo(
                        10,
                        global::JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(194248),
                        false,
                        true,
                        null,
                        typeof(System.Collections.Hashtable),
                        12,
                        true,
                        false
                    );
                    M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfo(tmpField);
                }
                // Called after all ten fields, so new AddFldInfo calls belong above it.
                M2C_WING_GET_BASE_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="M2C_WING_GET_BASE_INFO"/> class.
        /// </summary>
        public M2C_WING_GET_BASE_INFO()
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
                // Null until the helper's static constructor has assigned the field.
                if (M2C_WING_GET_BASE_INFO.gs_PBMsgInfo == null)
                {
                    // Discarded, since only the static constructor it triggers matters.
                    var helper = new SchemaMessageLoadHelper();
                }
            }

            return M2C_WING_GET_BASE_INFO.gs_PBMsgInfo;
        }

        /// <summary>
        /// Gets or sets the level
        /// </summary>
        public uint level
        {
            get
            {
                // Throws InvalidOperationException if level was never set, and the same holds for
                // quality, eat_exp, total_exp, figure and is_show below.
                return this._level.Value;
            }

            set
            {
                this._level = value;
            }
        }

        /// <summary>
        /// Gets or sets the quality
        /// </summary>
        public uint quality
        {
            get
            {
                return this._quality.Value;
            }

            set
            {
                this._quality = value;
            }
        }

        /// <summary>
        /// Gets or sets the eat_exp
        /// </summary>
        public uint eat_exp
        {
            get
            {
                return this._eat_exp.Value;
            }

            set
            {
                // Setting eat_exp to 0 still stores a value, so a later read returns 0 rather than
                // throwing.
                this._eat_exp = value;
            }
        }

        /// <summary>
        /// Gets or sets the total_exp
        /// </summary>
        public uint total_exp
        {
            get
            {
                return this._total_exp.Value;
            }

            set
            {
                this._total_exp = value;
            }
        }

        /// <summary>
        /// Gets or sets the figure
        /// </summary>
        public uint figure
        {
            get
            {
                return this._figure.Value;
            }

            set
            {
                this._figure = value;
            }
        }

        /// <summary>
        /// Gets or sets the fight_capacity
        /// </summary>
        public System.Nullable<uint> fight_capacity
        {
            get
            {
                // Returns null when unset, like leave_exp below; these two are the only scalars in
                // this class that never throw on read.
                return this._fight_capacity;
            }

            set
            {
                this._fight_capacity = value;
            }
        }

        /// <summary>
        /// Gets or sets the leave_exp
        /// </summary>
        public System.Nullable<uint> leave_exp
        {
            get
            {
                return this._leave_exp;
            }

            set
            {
                this._leave_exp = value;
            }
        }

        /// <summary>
        /// Gets or sets the figure_list
        /// </summary>
        public System.Collections.Generic.List<uint> figure_list
        {
            get
            {
                // Null until a list is assigned, because nothing here creates one.
                return this._figure_list;
            }

            set
            {
                this._figure_list = value;
            }
        }

        /// <summary>
        /// Gets or sets the is_show
        /// </summary>
        public bool is_show
        {
            get
            {
                // A stored false reads back as false, but a field that was never set throws
                // instead.
                return this._is_show.Value;
            }

            set
            {
                this._is_show = value;
            }
        }

        /// <summary>
        /// Gets or sets the exp_figures
        /// </summary>
        public System.Collections.Hashtable exp_figures
        {
            get
            {
                // Untyped Hashtable reference, null until assigned, so casting its entries is left
                // to the caller.
                return this._exp_figures;
            }

            set
            {
                this._exp_figures = value;
            }
        }
    }
}
