/*
 * Message class that wraps one nested PKB2C_TEAM_INVITE value. It comes with a static descriptor
 * the PBBase layer can read to learn the package name, message name, type to create and field
 * list. GetPBMsgInfo builds that descriptor once and caches it in gs_PBMsgInfo. The msgTeamInvite
 * property only passes its backing field through.
 */
namespace PackTeam
{
    using System.Runtime.CompilerServices;
    using PBBase;

    public class B2C_GANG_TEAM_INVITE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private PackTeam.PKB2C_TEAM_INVITE _msgTeamInvite;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_GANG_TEAM_INVITE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the descriptor; every later call returns the same cached
            // instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(175348);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(177236);
                gs_PBMsgInfo.tpCreateMsg = typeof(PackTeam.B2C_GANG_TEAM_INVITE);
                // Field 1 gets its nested descriptor from PKB2C_TEAM_INVITE.GetPBMsgInfo, so that
                // inner descriptor is built and cached before this one is finished.
                CPBFieldInfo item = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(177280), false, false, PackTeam.PKB2C_TEAM_INVITE.GetPBMsgInfo(), typeof(PackTeam.PKB2C_TEAM_INVITE), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public PackTeam.PKB2C_TEAM_INVITE msgTeamInvite
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._msgTeamInvite;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._msgTeamInvite = value;
            }
        }
    }
}
