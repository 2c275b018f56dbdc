/*
 * Carries two values, status and next_match_time, described by a lazily built static schema with
 * field numbers 1 and 2. status must be set before it is read, while next_match_time may be
 * absent.
 */
namespace PackG3v3
{
    using PBBase;
    using System.Runtime.CompilerServices;

    public class PKB2C_G3V3_GET_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private uint? _status;
        private uint? _next_match_time;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKB2C_G3V3_GET_INFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo item = null;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80086);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80342);
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_G3V3_GET_INFO);
                item = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), false, false, null, typeof(uint), 0x10, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Field 2 has its fourth flag set to true, and next_match_time is correspondingly
                // exposed as uint? rather than uint.
                item = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80384), false, true, null, typeof(uint), 0x10, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public uint status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if status holds no value, since Value is read
                // without a check.
                return this._status.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._status = new uint?(value);
            }
        }

        public uint? next_match_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when no next_match_time was stored, so a caller should check
                // HasValue before using the number.
                return this._next_match_time;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._next_match_time = value;
            }
        }
    }
}
