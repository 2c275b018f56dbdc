/*
 * Defines wedding message classes for the PBBase layer. Each class describes itself through a
 * static GetPBMsgInfo, which builds a CPBMessageInfo on the first call, caches it in that class's
 * static field and returns the same instance on later calls. Each descriptor records a package
 * name, a message name, the type to create and one CPBFieldInfo per field, keyed by field number.
 * It is then closed with AddFldInfoFinished. Message data sits in private backing fields behind
 * properties, and scalar values use nullable fields so an unset value stays null rather than zero.
 */
namespace PackWedding
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Holds a list of ids and two counters. Reading either counter before it has been set throws
    /// InvalidOperationException, because its getter unwraps an empty nullable.
    /// </summary>
    public class B2C_WEDDING_INVITATION_INFO : PBBase.IPBData
    {
        /// <summary>
        /// Shared by all instances of this class and null until the first GetPBMsgInfo call fills
        /// it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private List<uint> _invited_cids;
        private uint? _invite_cardnum;
        private uint? _total_cardnum;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_WEDDING_INVITATION_INFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the descriptor; every later call skips straight to the
            // return.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // Every class in this namespace passes the same package-name argument, 190686, so
                // all of them register under one package.
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(191902);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_INVITATION_INFO);
                // Field 1 is the only field in this class registered with both boolean flags true
                // and with List<uint> as its type. The two counters pass false, false and uint,
                // and all three fields use type code 0x10.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(191960), true, true, null, typeof(List<uint>), 0x10, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(191988), false, false, null, typeof(uint), 0x10, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192020), false, false, null, typeof(uint), 0x10, false, false));
                // Closes registration after the last field. Every class here calls it, including
                // those with no fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<uint> invited_cids
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored reference as it is, so it is null until something assigns a
                // list.
                return this._invited_cids;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._invited_cids = value;
            }
        }

        public uint invite_cardnum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if the setter has never run, for example on a
                // newly constructed instance.
                return this._invite_cardnum.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Wrapping the value in uint? marks the field as set even when the value is 0.
                this._invite_cardnum = new uint?(value);
            }
        }

        public uint total_cardnum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws in the same way as invite_cardnum when the field is unset.
                return this._total_cardnum.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._total_cardnum = new uint?(value);
            }
        }
    }

    /// <summary>
    /// Carries a single list of ids under field 1 and nothing else.
    /// </summary>
    public class C2B_WEDDING_SEND_INVITE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private List<uint> _cids;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_WEDDING_SEND_INVITE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192050);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WEDDING_SEND_INVITE);
                // Uses the same flags, type and type code 0x10 as invited_cids in the class above,
                // but a different name argument.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(73412), true, true, null, typeof(List<uint>), 0x10, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<uint> cids
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null until assigned, so callers must check before iterating.
                return this._cids;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._cids = value;
            }
        }
    }

    /// <summary>
    /// Has no fields, so its descriptor holds only the two names and the type, and its instances
    /// carry no data.
    /// </summary>
    public class B2C_WEDDING_SEND_INVITE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_WEDDING_SEND_INVITE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192100);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_SEND_INVITE);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

    /// <summary>
    /// Wraps one WeddingOrder, the only nested-message field in this namespace.
    /// </summary>
    public class B2C_WEDDING_SEND_INVITE_2_OTHER : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private WeddingOrder _invite_info;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_WEDDING_SEND_INVITE_2_OTHER()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192150);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_SEND_INVITE_2_OTHER);
                // WeddingOrder.GetPBMsgInfo() runs while this argument is evaluated, so the nested
                // descriptor is built or taken from its cache before this field is added. This is
                // the only field here that passes a non-null descriptor, and the only one with
                // type code 0x15.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192216), false, false, WeddingOrder.GetPBMsgInfo(), typeof(WeddingOrder), 0x15, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public WeddingOrder invite_info
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null until assigned; unlike the uint properties, reading it never throws.
                return this._invite_info;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._invite_info = value;
            }
        }
    }

    /// <summary>
    /// Carries an id, a text and an optional flag. Only the id throws when it is read before being
    /// set.
    /// </summary>
    public class C2B_WEDDING_APPLY : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private uint? _weding_id;
        private string _words;
        private bool? _is_judge;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_WEDDING_APPLY()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192242);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WEDDING_APPLY);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190852), false, false, null, typeof(uint), 0x10, false, false));
                // The string and bool fields pass true as the fourth argument where weding_id
                // passes false, and they use type codes 20 and 0x11.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190778), false, true, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192280), false, true, null, typeof(bool), 0x11, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public uint weding_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if no id has been set.
                return this._weding_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._weding_id = new uint?(value);
            }
        }

        public string words
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when no text was assigned. An empty string and null are stored as
                // given.
                return this._words;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._words = value;
            }
        }

        /// <summary>
        /// Exposed as bool? instead of being unwrapped, so callers see null rather than an
        /// exception when the flag is unset.
        /// </summary>
        public bool? is_judge
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._is_judge;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_judge = value;
            }
        }
    }

    /// <summary>
    /// Carries only the optional flag, under field number 1.
    /// </summary>
    public class B2C_WEDDING_APPLY : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private bool? _is_judge;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_WEDDING_APPLY()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192300);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_APPLY);
                // Passes the same name argument, 192280, flags and type code as field 3 of
                // C2B_WEDDING_APPLY. The same flag is therefore registered identically in both
                // classes, but under field number 1 here.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192280), false, true, null, typeof(bool), 0x11, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public bool? is_judge
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null means the flag was never set; false and true are both explicit values.
                return this._is_judge;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._is_judge = value;
            }
        }
    }

    /// <summary>
    /// Has no fields, so, like B2C_WEDDING_SEND_INVITE, it sends only its name and type.
    /// </summary>
    public class C2B_WEDDING_GET_APPLIES : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_WEDDING_GET_APPLIES()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192338);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WEDDING_GET_APPLIES);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
