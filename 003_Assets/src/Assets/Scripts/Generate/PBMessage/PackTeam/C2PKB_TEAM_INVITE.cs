/*
 * Message class carrying content text, two value fields is_gm and vip, and a nested
 * TEAM_INVITE_INFO. GetPBMsgInfo builds a descriptor that lists the four fields under tags 1 to 4
 * and caches it in gs_PBMsgInfo, so later calls reuse it. The value-type fields are stored as
 * nullables. Setting one fills its backing field, and reading one that was never set throws. The
 * string and nested fields read as null when unset.
 */
namespace PackTeam
{
    using System.Runtime.CompilerServices;
    using PBBase;

    public class C2PKB_TEAM_INVITE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private string _content;
        private bool? _is_gm;
        private int? _vip;
        private PackTeam.TEAM_INVITE_INFO _TeamInviteInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKB_TEAM_INVITE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built on the first call only; every later call returns the cached
            // instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175348);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(176886);
                gs_PBMsgInfo.tpCreateMsg = typeof(PackTeam.C2PKB_TEAM_INVITE);
                // Fields are added in tag order, and AddFldInfoFinished is called only after the
                // fourth one, once the list is complete.
                CPBFieldInfo item = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58112), false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(40772), false, false, null, typeof(bool), 0x11, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14076), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                // Field 4 takes the same name argument and nested descriptor source as the single
                // field of C2B_GANG_TEAM_INVITE.
                item = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(176924), false, true, PackTeam.TEAM_INVITE_INFO.GetPBMsgInfo(), typeof(PackTeam.TEAM_INVITE_INFO), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public PackTeam.TEAM_INVITE_INFO TeamInviteInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._TeamInviteInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._TeamInviteInfo = value;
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

        public bool is_gm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if is_gm was never set, because the bool?
                // backing field then has no value.
                return this._is_gm.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // No setter path clears the value back to null, so once set the field stays
                // present.
                this._is_gm = new bool?(value);
            }
        }

        public int vip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Same rule as is_gm: vip must be set before it is read.
                return this._vip.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._vip = new int?(value);
            }
        }
    }
}
