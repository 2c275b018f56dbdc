/*
 * Defines two message classes, JirenApply and JoinApply, that implement IPBData from PBBase. Each
 * class keeps the fields of one protobuf-style message in nullable backing fields. On its first
 * call only, each class's static GetPBMsgInfo builds a CPBMessageInfo holding the package and
 * message names, the type to create, and one CPBFieldInfo per field, then calls
 * AddFldInfoFinished. Later calls return that cached object. The properties read and write the
 * backing fields directly, so an unset optional field reads as null, while cid is exposed as a
 * plain int and must be assigned before it is read.
 */
using PBBase;

namespace PackGang
{
    #region JirenApply

    /// <summary>
    /// Holds one JirenApply message with cid, nick, level and apply_time, registered as field
    /// numbers 1, 3, 4 and 5; no field is registered under number 2.
    /// </summary>
    public class JirenApply : IPBData
    {
        /// <summary>
        /// Shared by all instances of this class; stays null until the first GetPBMsgInfo call,
        /// then holds the finished description and is not rebuilt afterwards.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Every backing field starts null, meaning not set, so for the nullable properties a
        /// caller can tell an unset value apart from zero.
        /// </summary>
        private int? _cid = null;
        private string _nick = null;
        private ushort? _level = null;
        private int? _apply_time = null;

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo kFld;
            CPBMessageInfo kRes;
            {
                // The block runs only while the cache is null, so the field list is registered
                // once and later calls go straight to returning the cached object.
                if (gs_PBMsgInfo == null)
                {
                    gs_PBMsgInfo = new CPBMessageInfo();
                    // The package and message names go through _MiscData.UTF8Decode before being
                    // stored, as does each field name below.
                    gs_PBMsgInfo.strPkgName = global::PackGang._MiscData.UTF8Decode(@"PackGang");
                    gs_PBMsgInfo.strMsgName = global::PackGang._MiscData.UTF8Decode(@"JirenApply");
                    gs_PBMsgInfo.tpCreateMsg = typeof(JirenApply);
                    // The arguments are field number, name, two booleans, null, the property's CLR
                    // type, the wire data type cast to int, and two more booleans; cid is the only
                    // field here whose fourth argument is false and the only property not exposed
                    // as nullable.
                    kFld = new CPBFieldInfo(1, global::PackGang._MiscData.UTF8Decode(@"cid"), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(kFld);
                    // nick is registered as field 3, while JoinApply registers its nick as field
                    // 2, so the field numbers of the two messages do not line up.
                    kFld = new CPBFieldInfo(3, global::PackGang._MiscData.UTF8Decode(@"nick"), false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                    gs_PBMsgInfo.AddFldInfo(kFld);
                    // level is UINT16 over a ushort, so it holds 0 to 65535.
                    kFld = new CPBFieldInfo(4, global::PackGang._MiscData.UTF8Decode(@"level"), false, true, null, typeof(ushort), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16, false, false);
                    gs_PBMsgInfo.AddFldInfo(kFld);
                    kFld = new CPBFieldInfo(5, global::PackGang._MiscData.UTF8Decode(@"apply_time"), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(kFld);
                    // Runs after the last AddFldInfo, closing the field list before the
                    // description is cached and handed out.
                    gs_PBMsgInfo.AddFldInfoFinished();
                }
                // kRes is set outside the if, so the first call and every later call return the
                // same cached instance.
                kRes = gs_PBMsgInfo;
            }
            return kRes;
        }

        /// <summary>
        /// The empty constructor leaves every field null; it does not call the static GetPBMsgInfo,
        /// so the description is built only when something asks for it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JirenApply()
        {
        }

        public int cid
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._cid = value;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Calling .Value on an unset int? throws InvalidOperationException, so reading cid
                // on a fresh instance fails until the setter has stored a value.
                return this._cid.Value;
            }
        }

        /// <summary>
        /// nick is a reference type and passes null straight through in both directions; null means
        /// not set.
        /// </summary>
        public string nick
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._nick = value;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._nick;
            }
        }

        /// <summary>
        /// Assigning null clears level back to unset, and reading it unset returns null rather than
        /// 0.
        /// </summary>
        public ushort? level
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._level = value;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._level;
            }
        }

        /// <summary>
        /// apply_time is registered as INT32 over an int.
        /// </summary>
        public int? apply_time
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._apply_time = value;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._apply_time;
            }
        }
    }
    #endregion JirenApply

    #region JoinApply

    /// <summary>
    /// Holds one JoinApply message: the four JirenApply fields numbered 1 to 4 without a gap, plus
    /// fight_capacity, gender and prof at 5 to 7.
    /// </summary>
    public class JoinApply : IPBData
    {
        /// <summary>
        /// A separate cache from JirenApply's, since each class has its own static field.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _cid = null;
        private string _nick = null;
        private ushort? _level = null;
        private int? _apply_time = null;
        /// <summary>
        /// The seven backing fields match the seven CPBFieldInfo entries in GetPBMsgInfo; a new
        /// field needs both a backing field and a registration with an unused number.
        /// </summary>
        private long? _fight_capacity = null;
        private byte? _gender = null;
        private byte? _prof = null;

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo kFld;
            CPBMessageInfo kRes;
            {
                // Same one-time lazy build as in JirenApply; the AddFldInfo calls follow field
                // numbers 1 through 7 in order.
                if (gs_PBMsgInfo == null)
                {
                    gs_PBMsgInfo = new CPBMessageInfo();
                    gs_PBMsgInfo.strPkgName = global::PackGang._MiscData.UTF8Decode(@"PackGang");
                    gs_PBMsgInfo.strMsgName = global::PackGang._MiscData.UTF8Decode(@"JoinApply");
                    gs_PBMsgInfo.tpCreateMsg = typeof(JoinApply);
                    // cid is again field 1 with the fourth argument false, which matches its
                    // non-nullable property.
                    kFld = new CPBFieldInfo(1, global::PackGang._MiscData.UTF8Decode(@"cid"), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(kFld);
                    // Here nick is field 2, and level and apply_time follow as 3 and 4, one lower
                    // than their JirenApply numbers.
                    kFld = new CPBFieldInfo(2, global::PackGang._MiscData.UTF8Decode(@"nick"), false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                    gs_PBMsgInfo.AddFldInfo(kFld);
                    kFld = new CPBFieldInfo(3, global::PackGang._MiscData.UTF8Decode(@"level"), false, true, null, typeof(ushort), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT16, false, false);
                    gs_PBMsgInfo.AddFldInfo(kFld);
                    kFld = new CPBFieldInfo(4, global::PackGang._MiscData.UTF8Decode(@"apply_time"), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                    gs_PBMsgInfo.AddFldInfo(kFld);
                    // fight_capacity is the only 64-bit field in either message, INT64 over a
                    // long.
                    kFld = new CPBFieldInfo(5, global::PackGang._MiscData.UTF8Decode(@"fight_capacity"), false, true, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
                    gs_PBMsgInfo.AddFldInfo(kFld);
                    // gender and prof are each UINT8 over a byte, so each holds 0 to 255.
                    kFld = new CPBFieldInfo(6, global::PackGang._MiscData.UTF8Decode(@"gender"), false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    gs_PBMsgInfo.AddFldInfo(kFld);
                    kFld = new CPBFieldInfo(7, global::PackGang._MiscData.UTF8Decode(@"prof"), false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                    gs_PBMsgInfo.AddFldInfo(kFld);
                    // Closes the seven-field list before the cached description is returned.
                    gs_PBMsgInfo.AddFldInfoFinished();
                }
                kRes = gs_PBMsgInfo;
            }
            return kRes;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public JoinApply()
        {
        }

        public int cid
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._cid = value;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // As in JirenApply, this throws InvalidOperationException if cid was never
                // assigned.
                return this._cid.Value;
            }
        }

        public string nick
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._nick = value;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._nick;
            }
        }

        public ushort? level
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._level = value;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._level;
            }
        }

        public int? apply_time
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._apply_time = value;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._apply_time;
            }
        }

        /// <summary>
        /// Assigning null clears fight_capacity, and reading it unset returns null rather than 0.
        /// </summary>
        public long? fight_capacity
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._fight_capacity = value;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._fight_capacity;
            }
        }

        /// <summary>
        /// byte? keeps an unset gender distinct from a stored 0.
        /// </summary>
        public byte? gender
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._gender = value;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._gender;
            }
        }

        /// <summary>
        /// Like gender, an unset prof reads as null, not 0.
        /// </summary>
        public byte? prof
        {
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._prof = value;
            }
            [System.Diagnostics.DebuggerNonUserCode]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._prof;
            }
        }
    }
    #endregion JoinApply
}
