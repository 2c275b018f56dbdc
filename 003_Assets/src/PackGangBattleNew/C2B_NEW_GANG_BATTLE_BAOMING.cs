/*
 * Describes a message with no fields: the first GetPBMsgInfo call fills one static metadata record
 * with its type, package and message name, and every later call returns that record.
 */
using PBBase;

namespace PackGangBattleNew
{
    //发送消息
    public class C2B_NEW_GANG_BATTLE_BAOMING : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        
        public C2B_NEW_GANG_BATTLE_BAOMING()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The null check keeps the record to a single instance per class.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_NEW_GANG_BATTLE_BAOMING);
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                gs_PBMsgInfo.strMsgName = "C2B_NEW_GANG_BATTLE_BAOMING";

                // Runs after the names are set, with no field info added first.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            PBBase.CPBMessageInfo tpMsgInfo = gs_PBMsgInfo;
            return tpMsgInfo;
        }
    }
}
