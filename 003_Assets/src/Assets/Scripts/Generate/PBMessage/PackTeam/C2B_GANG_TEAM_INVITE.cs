/*
 * Message class that wraps one nested TEAM_INVITE_INFO value and has the same shape as
 * B2C_GANG_TEAM_INVITE: a static descriptor built once in GetPBMsgInfo and cached in gs_PBMsgInfo,
 * plus a pass-through property for the single field.
 */
namespace PackTeam
{
    using System.Runtime.CompilerServices;
    using PBBase;

    public class C2B_GANG_TEAM_INVITE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private PackTeam.TEAM_INVITE_INFO _TeamInviteInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_GANG_TEAM_INVITE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call fills the cache; later calls return the same instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175348);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(177192);
                gs_PBMsgInfo.tpCreateMsg = typeof(PackTeam.C2B_GANG_TEAM_INVITE);
                // The single field is numbered 1, and its nested descriptor comes from
                // TEAM_INVITE_INFO.GetPBMsgInfo, which runs before the CPBFieldInfo is
                // constructed.
                CPBFieldInfo item = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(176924), false, false, PackTeam.TEAM_INVITE_INFO.GetPBMsgInfo(), typeof(PackTeam.TEAM_INVITE_INFO), 0x15, false, false);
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
                // Returns null until TeamInviteInfo has been assigned.
                return this._TeamInviteInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._TeamInviteInfo = value;
            }
        }
    }
}
