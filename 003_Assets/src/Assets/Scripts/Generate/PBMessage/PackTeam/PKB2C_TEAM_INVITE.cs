/*
 * Message class with nine fields: seven sender_-prefixed values, a content string and a nested
 * TEAM_INVITE_INFO. GetPBMsgInfo builds a descriptor listing them under tags 1 to 9, with
 * TEAM_INVITE_INFO's descriptor nested at tag 8, and caches it in gs_PBMsgInfo.
 * B2C_GANG_TEAM_INVITE nests this descriptor in turn, so building that one builds this one first.
 * The numeric and bool fields are nullable underneath: their getters throw until a value is set,
 * while the string and nested fields return null when unset. The content and nested fields are
 * registered with the same arguments C2PKB_TEAM_INVITE uses for them.
 */
namespace PackTeam
{
    using System.Runtime.CompilerServices;
    using PBBase;

    public class PKB2C_TEAM_INVITE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Backing fields are declared in the same order as the descriptor's tags 1 to 9, and value
        /// types are nullable so an unset field stays distinct from 0 or false.
        /// </summary>
        private ulong? _sender_gcid;
        private bool? _sender_is_gm;
        private string _sender_nick;
        private int? _sender_vip;
        private string _content;
        private byte? _sender_prof;
        private byte? _sender_gender;
        private PackTeam.TEAM_INVITE_INFO _TeamInviteInfo;
        private string _sender_unique_key;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKB2C_TEAM_INVITE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Built on the first call only; every later call returns the cached instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175348);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(176956);
                gs_PBMsgInfo.tpCreateMsg = typeof(PackTeam.PKB2C_TEAM_INVITE);
                // Tags run from 1 to 9 in order, and AddFldInfoFinished is called only after the
                // ninth field has been added.
                CPBFieldInfo item = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(176994), false, false, null, typeof(ulong), 0x13, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(177020), false, false, null, typeof(bool), 0x11, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(177048), false, false, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(177074), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58112), false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Tags 6 and 7 are both registered as byte with the same type code, matching the
                // byte? backing fields and the byte properties.
                item = new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(177098), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(177124), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Calling TEAM_INVITE_INFO.GetPBMsgInfo here builds or reuses that nested
                // descriptor before tag 8 is added.
                item = new CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(176924), false, true, PackTeam.TEAM_INVITE_INFO.GetPBMsgInfo(), typeof(PackTeam.TEAM_INVITE_INFO), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(177154), false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public ulong sender_gcid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if sender_gcid was never set, because the
                // ulong? backing field has no value.
                return this._sender_gcid.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._sender_gcid = new ulong?(value);
            }
        }

        public bool sender_is_gm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same rule: sender_is_gm must be assigned before it is read.
                return this._sender_is_gm.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._sender_is_gm = new bool?(value);
            }
        }

        public string sender_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when sender_nick was never set, unlike the value-type properties.
                return this._sender_nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._sender_nick = value;
            }
        }

        public int sender_vip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws if sender_vip was never set.
                return this._sender_vip.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._sender_vip = new int?(value);
            }
        }

        public string content
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._content;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._content = value;
            }
        }

        public byte sender_prof
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The byte type limits values to 0 to 255, and reading before a set throws.
                return this._sender_prof.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._sender_prof = new byte?(value);
            }
        }

        public byte sender_gender
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same as sender_prof: a byte from 0 to 255 that must be set before it is read.
                return this._sender_gender.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._sender_gender = new byte?(value);
            }
        }

        public PackTeam.TEAM_INVITE_INFO TeamInviteInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null until a TEAM_INVITE_INFO is assigned.
                return this._TeamInviteInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._TeamInviteInfo = value;
            }
        }

        public string sender_unique_key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Last field, tag 9; returns null when unset.
                return this._sender_unique_key;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._sender_unique_key = value;
            }
        }
    }
}
