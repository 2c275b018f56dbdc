/*
 * Declares four voice-chat messages that implement PBBase.IPBData. Each class holds its field
 * values in private backing fields and exposes them through properties. Its static GetPBMsgInfo
 * builds, on first use, one cached CPBMessageInfo naming the package, the message and the type to
 * create, followed by one descriptor per field in field-number order. The scalars gcid, seq and
 * seconds are stored as Nullable so that "never set" stays apart from zero, but their getters
 * unwrap with .Value, so each must be assigned before it is read. vrt stays nullable all the way
 * out to callers.
 */
namespace PackVoiceChat {
    /// <summary>
    /// Carries gcid, seq, seconds, voiceData and vrt, described as fields 1 to 5 in that order.
    /// </summary>
    public class C2V_VOICE_CHAT_DATA : PBBase.IPBData {
        /// <summary>
        /// Per-class cache that stays null until the first GetPBMsgInfo call; each message class
        /// has its own static, so descriptors of different messages never share an instance.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null means the value was never assigned; the public setter only stores present values,
        /// so once gcid is set it cannot be cleared through the property.
        /// </summary>
        private System.Nullable<ulong> _gcid;
        private System.Nullable<uint> _seq;
        private System.Nullable<uint> _seconds;
        /// <summary>
        /// Holds whatever array reference the setter was given, or null if none was set.
        /// </summary>
        private byte[] _voiceData;
        /// <summary>
        /// Unlike the other scalars, this nullable is passed straight through the property, so null
        /// can be read and written.
        /// </summary>
        private System.Nullable<byte> _vrt;

        /// <summary>
        /// Leaves every backing field null; a reader must set gcid, seq and seconds before reading
        /// them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2V_VOICE_CHAT_DATA() { }

        /// <summary>
        /// Builds the descriptor only once per class and hands back the cached instance on every
        /// later call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            // Only the first call gets in here; the name, the creatable type and all field
            // descriptors are filled in before AddFldInfoFinished runs.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackVoiceChat";
                gs_PBMsgInfo.strMsgName = "C2V_VOICE_CHAT_DATA";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2V_VOICE_CHAT_DATA);
                // Arguments: field number, the name matching the property, flags, null, the C#
                // type, then a number. Across all four classes ulong always pairs with 19, uint
                // with 16, byte[] with 27, string with 20 and byte with 14; keep that pairing when
                // adding a field.
                PBBase.CPBFieldInfo PBFldInfo = new PBBase.CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                PBFldInfo = new PBBase.CPBFieldInfo(2, "seq", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                PBFldInfo = new PBBase.CPBFieldInfo(3, "seconds", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                // Same descriptor shape as the scalars apart from type byte[] and its number 27.
                PBFldInfo = new PBBase.CPBFieldInfo(4, "voiceData", false, false, null, typeof(byte[]), 27, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                // In every shown class vrt is the only field whose fourth argument is true, and
                // also the only one exposed as a nullable property.
                PBFldInfo = new PBBase.CPBFieldInfo(5, "vrt", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                // Called once, after the last AddFldInfo; fields added after this point would come
                // outside this one-time block.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Later calls skip the block and return this same object.
            return gs_PBMsgInfo;
        }

        public ulong gcid {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Nullable.Value throws InvalidOperationException if gcid was never assigned.
                return this._gcid.Value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Setting 0 stores a present zero, so a zero is never taken for "unset".
                this._gcid = new System.Nullable<ulong>(value);
            }
        }

        public uint seq {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Throws InvalidOperationException if seq was never assigned.
                return this._seq.Value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._seq = new System.Nullable<uint>(value);
            }
        }

        public uint seconds {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Throws InvalidOperationException if seconds was never assigned.
                return this._seconds.Value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._seconds = new System.Nullable<uint>(value);
            }
        }

        public byte[] voiceData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Returns the stored array itself, so changes a caller makes to it show up in this
                // message.
                return this._voiceData;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._voiceData = value;
            }
        }

        public System.Nullable<byte> vrt {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Returns null when unset instead of throwing, unlike gcid, seq and seconds.
                return this._vrt;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._vrt = value;
            }
        }
    }

    /// <summary>
    /// Shares gcid, seq and vrt with C2V_VOICE_CHAT_DATA, but carries a voice_id string in place of
    /// seconds and voiceData. Field numbers are per message: vrt is 4 here and 5 there.
    /// </summary>
    public class V2C_VOICE_CHAT_DATA : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<ulong> _gcid;
        private System.Nullable<uint> _seq;
        /// <summary>
        /// Reference field, null until set; the getter returns null rather than throwing.
        /// </summary>
        private string _voice_id;
        private System.Nullable<byte> _vrt;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public V2C_VOICE_CHAT_DATA() { }

        /// <summary>
        /// Same one-time build as the other classes, with four descriptors numbered 1 to 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackVoiceChat";
                gs_PBMsgInfo.strMsgName = "V2C_VOICE_CHAT_DATA";
                gs_PBMsgInfo.tpCreateMsg = typeof(V2C_VOICE_CHAT_DATA);
                PBBase.CPBFieldInfo PBFldInfo = new PBBase.CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                PBFldInfo = new PBBase.CPBFieldInfo(2, "seq", false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                // String descriptor; its number 20 is the same in every class where voice_id
                // appears.
                PBFldInfo = new PBBase.CPBFieldInfo(3, "voice_id", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                PBFldInfo = new PBBase.CPBFieldInfo(4, "vrt", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public ulong gcid {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Throws InvalidOperationException if gcid was never assigned.
                return this._gcid.Value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._gcid = new System.Nullable<ulong>(value);
            }
        }

        public uint seq {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Throws InvalidOperationException if seq was never assigned.
                return this._seq.Value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._seq = new System.Nullable<uint>(value);
            }
        }

        public string voice_id {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._voice_id;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._voice_id = value;
            }
        }

        public System.Nullable<byte> vrt {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Null when unset, as in the other messages.
                return this._vrt;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._vrt = value;
            }
        }
    }

    /// <summary>
    /// Carries only gcid, voice_id and vrt as fields 1 to 3; here voice_id is field 2, where in
    /// V2C_VOICE_CHAT_DATA it is field 3.
    /// </summary>
    public class C2V_GET_VOICE_CHAT_DATA : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<ulong> _gcid;
        private string _voice_id;
        private System.Nullable<byte> _vrt;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2V_GET_VOICE_CHAT_DATA() { }

        /// <summary>
        /// Lazily builds the three-descriptor layout once and then returns the cached instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackVoiceChat";
                gs_PBMsgInfo.strMsgName = "C2V_GET_VOICE_CHAT_DATA";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2V_GET_VOICE_CHAT_DATA);
                PBBase.CPBFieldInfo PBFldInfo = new PBBase.CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                PBFldInfo = new PBBase.CPBFieldInfo(2, "voice_id", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                PBFldInfo = new PBBase.CPBFieldInfo(3, "vrt", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public ulong gcid {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Throws InvalidOperationException if gcid was never assigned.
                return this._gcid.Value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._gcid = new System.Nullable<ulong>(value);
            }
        }

        public string voice_id {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // May return null if voice_id was never set.
                return this._voice_id;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._voice_id = value;
            }
        }

        public System.Nullable<byte> vrt {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._vrt;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._vrt = value;
            }
        }
    }

    /// <summary>
    /// Combines voice_id with a voiceData byte array, described as fields 1 to 4: gcid, voice_id,
    /// voiceData, vrt.
    /// </summary>
    public class V2C_GET_VOICE_CHAT_DATA : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<ulong> _gcid;
        private string _voice_id;
        private byte[] _voiceData;
        private System.Nullable<byte> _vrt;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public V2C_GET_VOICE_CHAT_DATA() { }

        /// <summary>
        /// Same one-time build; the descriptors are added in field-number order before
        /// AddFldInfoFinished.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackVoiceChat";
                gs_PBMsgInfo.strMsgName = "V2C_GET_VOICE_CHAT_DATA";
                gs_PBMsgInfo.tpCreateMsg = typeof(V2C_GET_VOICE_CHAT_DATA);
                PBBase.CPBFieldInfo PBFldInfo = new PBBase.CPBFieldInfo(1, "gcid", false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                PBFldInfo = new PBBase.CPBFieldInfo(2, "voice_id", false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                // voiceData is field 3 here but field 4 in C2V_VOICE_CHAT_DATA, so the numbers
                // cannot be copied between classes.
                PBFldInfo = new PBBase.CPBFieldInfo(3, "voiceData", false, false, null, typeof(byte[]), 27, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                PBFldInfo = new PBBase.CPBFieldInfo(4, "vrt", false, true, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(PBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public ulong gcid {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Throws InvalidOperationException if gcid was never assigned.
                return this._gcid.Value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._gcid = new System.Nullable<ulong>(value);
            }
        }

        public string voice_id {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this._voice_id;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._voice_id = value;
            }
        }

        public byte[] voiceData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Hands back the stored array reference without copying, null if unset.
                return this._voiceData;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._voiceData = value;
            }
        }

        public System.Nullable<byte> vrt {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Null when unset rather than throwing.
                return this._vrt;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._vrt = value;
            }
        }
    }
}
