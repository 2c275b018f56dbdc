/*
 * Registers a message that has no fields with the PBBase layer. Its descriptor holds only the
 * package name, message name and type to create, and is built once.
 */
using PBBase;

namespace PackGangBattleChusai
{
    public class PKB2C_GANG_CHUSAI_UNMATCH_SUC : IPBData
    {
        public PKB2C_GANG_CHUSAI_UNMATCH_SUC()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built on the first call and kept in the static field, so later
            // calls return the same instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangBattleChusai";
                gs_PBMsgInfo.strMsgName = "PKB2C_GANG_CHUSAI_UNMATCH_SUC";

                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_GANG_CHUSAI_UNMATCH_SUC);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;
    }
}
