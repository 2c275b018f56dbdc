/*
 * Describes a message with no fields. GetPBMsgInfo builds its descriptor on the first call, naming
 * the package, the message and the type to create, then caches it in a static field for later
 * calls.
 */
namespace PackGangBattleNew
{
    public class C2M_NEW_GANG_BATTLE_LEAVE_CENTER : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public C2M_NEW_GANG_BATTLE_LEAVE_CENTER() { }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
            {
                return gs_PBMsgInfo;
            }
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
            gs_PBMsgInfo.strMsgName = "C2M_NEW_GANG_BATTLE_LEAVE_CENTER";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_NEW_GANG_BATTLE_LEAVE_CENTER);
            // No AddFldInfo calls come before this, so the descriptor is closed with an empty
            // field list.
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
    }
}
