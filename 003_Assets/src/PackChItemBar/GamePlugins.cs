/*
 * Defines six message classes for the PBBase message framework, each implementing IPBData. Each
 * class stores its values in nullable backing fields, which stay null until a setter runs, and
 * exposes them through properties. A static GetPBMsgInfo builds a CPBMessageInfo on its first
 * call. That descriptor names the package, the message and the concrete type to create, and it
 * gets one CPBFieldInfo per property, added by field number, before AddFldInfoFinished closes the
 * list. Later calls return the cached descriptor, and the classes come in C2M/M2C pairs with
 * matching suffixes.
 */
using PBBase;
using System.Collections;
using System.Runtime.CompilerServices;
namespace PackChItemBar
{
    /// <summary>
    /// Carries a single uptime int as field number 1, the smallest descriptor of the six.
    /// </summary>
    public class C2M_CHITEM_BAR_JEWEL_BLESS_CONF : IPBData
    {
        /// <summary>
        /// Shared by every instance of this class. It is null until the first GetPBMsgInfo call
        /// fills it, and the code never reassigns it afterwards.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null on a fresh instance, so reading uptime before setting it throws
        /// InvalidOperationException from Nullable.Value.
        /// </summary>
        private int? _uptime;
        /// <summary>
        /// Leaves every backing field null. Values must go through the setters before their getters
        /// can be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CHITEM_BAR_JEWEL_BLESS_CONF()
        {
        }

        /// <summary>
        /// Builds the descriptor once and caches it in gs_PBMsgInfo, so every later call skips the
        /// block and returns the same object. tpCreateMsg records this class as the type to
        /// instantiate for the message name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GamePlugins";
                gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_JEWEL_BLESS_CONF";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_JEWEL_BLESS_CONF);
                // Registers field number 1 named uptime of type int. The remaining arguments are
                // literals whose meaning lives in CPBFieldInfo.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "uptime", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Runs only after the last AddFldInfo, so no field is registered after the list is
                // closed.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int uptime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unwraps the nullable, so an unset uptime throws instead of reading as 0.
                return this._uptime.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Wrapping the value marks the field as set even when it is 0.
                this._uptime = new int?(value);
            }
        }
    }
    /// <summary>
    /// Holds two byte fields, a Hashtable and an uptime int, numbered 1 to 4 in the order they are
    /// registered.
    /// </summary>
    public class M2C_CHITEM_BAR_JEWEL_BLESS_CONF : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _need_jewel_lev;
        private byte? _max_level;
        /// <summary>
        /// Stored as a plain reference rather than a nullable, so an unset value reads as null
        /// instead of throwing.
        /// </summary>
        private Hashtable _jewel_lev2max_less_lev;
        private int? _uptime;
        /// <summary>
        /// All four backing fields start null. The byte and int getters throw until their setters
        /// run, while the Hashtable getter returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CHITEM_BAR_JEWEL_BLESS_CONF()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GamePlugins";
                gs_PBMsgInfo.strMsgName = "M2C_CHITEM_BAR_JEWEL_BLESS_CONF";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_JEWEL_BLESS_CONF);
                // Byte fields pass 14 in the seventh argument position, where int fields pass 12.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "need_jewel_lev", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, "max_level", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // The only field in this file registered with type Hashtable and with its eighth
                // argument true. Its fourth argument is also true, as with jewel_eid.
                fldInfo = new CPBFieldInfo(3, "jewel_lev2max_less_lev", false, true, null, typeof(Hashtable), 12, true, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(4, "uptime", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte need_jewel_lev
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws if need_jewel_lev was never set, and max_level behaves the same way.
                return this._need_jewel_lev.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._need_jewel_lev = new byte?(value);
            }
        }

        public byte max_level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._max_level.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._max_level = new byte?(value);
            }
        }

        public Hashtable jewel_lev2max_less_lev
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored reference itself, so changes a caller makes to the table show
                // up in this message.
                return this._jewel_lev2max_less_lev;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Keeps the caller's reference as given, and assigning null clears the field.
                this._jewel_lev2max_less_lev = value;
            }
        }

        public int uptime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._uptime.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._uptime = new int?(value);
            }
        }
    }
    /// <summary>
    /// Carries two byte fields and an optional jewel_eid. It is the only class here whose property
    /// exposes its nullable directly.
    /// </summary>
    public class C2M_CHITEM_BAR_JEWEL_UP_SHENGSHI : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _order_by;
        private byte? _embed_pos;
        /// <summary>
        /// Passed through unchanged by its property, so null is a legal value to read and to write.
        /// </summary>
        private int? _jewel_eid;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CHITEM_BAR_JEWEL_UP_SHENGSHI()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GamePlugins";
                gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_JEWEL_UP_SHENGSHI";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_JEWEL_UP_SHENGSHI);
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "order_by", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, "embed_pos", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // The one registration in this class with the fourth argument true, matching the
                // int? property below.
                fldInfo = new CPBFieldInfo(3, "jewel_eid", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte order_by
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._order_by.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._order_by = new byte?(value);
            }
        }

        public byte embed_pos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._embed_pos.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._embed_pos = new byte?(value);
            }
        }

        /// <summary>
        /// Returns int?, so callers must check HasValue before using it.
        /// </summary>
        public int? jewel_eid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._jewel_eid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._jewel_eid = value;
            }
        }
    }
    /// <summary>
    /// Carries the same order_by and embed_pos fields as its C2M counterpart, under the same
    /// numbers 1 and 2, without jewel_eid.
    /// </summary>
    public class M2C_CHITEM_BAR_JEWEL_UP_SHENGSHI : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private byte? _order_by;
        private byte? _embed_pos;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CHITEM_BAR_JEWEL_UP_SHENGSHI()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The null check runs on every call, so the block below executes only on the first
            // call for this class.
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GamePlugins";
                gs_PBMsgInfo.strMsgName = "M2C_CHITEM_BAR_JEWEL_UP_SHENGSHI";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_JEWEL_UP_SHENGSHI);
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "order_by", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, "embed_pos", false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte order_by
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws if order_by was never set, and embed_pos behaves the same way.
                return this._order_by.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._order_by = new byte?(value);
            }
        }

        public byte embed_pos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._embed_pos.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._embed_pos = new byte?(value);
            }
        }
    }
    /// <summary>
    /// Carries equip_id and split_num, both int, as fields 1 and 2.
    /// </summary>
    public class C2M_CHITEM_BAR_JEWEL_SPLIT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _equip_id;
        private int? _split_num;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CHITEM_BAR_JEWEL_SPLIT()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GamePlugins";
                gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_JEWEL_SPLIT";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_JEWEL_SPLIT);
                // Uses the same field numbers, names and arguments as M2C_CHITEM_BAR_JEWEL_SPLIT.
                // The two descriptors differ only in message name and created type.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, "split_num", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws if equip_id was never set. A value of 0 must be assigned explicitly to be
                // readable.
                return this._equip_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._equip_id = new int?(value);
            }
        }

        public int split_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._split_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._split_num = new int?(value);
            }
        }
    }
    /// <summary>
    /// Has the same field layout as C2M_CHITEM_BAR_JEWEL_SPLIT but keeps its own static descriptor,
    /// built separately on first use.
    /// </summary>
    public class M2C_CHITEM_BAR_JEWEL_SPLIT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _equip_id;
        private int? _split_num;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_CHITEM_BAR_JEWEL_SPLIT()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            bool flag = gs_PBMsgInfo == null;
            if (flag)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "GamePlugins";
                gs_PBMsgInfo.strMsgName = "M2C_CHITEM_BAR_JEWEL_SPLIT";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_JEWEL_SPLIT);
                // Field numbers here must line up with the property names, because the descriptor
                // links the number 1 to the string equip_id and 2 to split_num.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, "split_num", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Closes the field list after both fields are registered.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int equip_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._equip_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._equip_id = new int?(value);
            }
        }

        public int split_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if split_num was never set, even though its
                // type would allow 0.
                return this._split_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stores the value wrapped, so a later read of split_num no longer throws.
                this._split_num = new int?(value);
            }
        }
    }
}
