/*
 * Describes a message with no fields. Its descriptor is built on the first GetPBMsgInfo call,
 * closed right after the package, message and type are named, and then returned from the static
 * cache.
 */
namespace PackGangBattleNew
{
    public class M2C_NEW_GANG_BATTLE_HAS_FIN : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public M2C_NEW_GANG_BATTLE_HAS_FIN() { }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
            {
                return gs_PBMsgInfo;
            }
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
            gs_PBMsgInfo.strMsgName = "M2C_NEW_GANG_BATTLE_HAS_FIN";
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_NEW_GANG_BATTLE_HAS_FIN);
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
    }
}
