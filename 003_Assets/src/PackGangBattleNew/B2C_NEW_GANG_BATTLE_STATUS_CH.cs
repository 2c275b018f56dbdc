/*
 * Describes a message with no fields: GetPBMsgInfo builds one shared metadata record on its first
 * call and returns that same record on every later call.
 */
using PBBase;

namespace PackGangBattleNew
{
    //接收消息
    public class B2C_NEW_GANG_BATTLE_STATUS_CH : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        
        public B2C_NEW_GANG_BATTLE_STATUS_CH()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call fills the record, so later calls do no setup work.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_NEW_GANG_BATTLE_STATUS_CH);
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                gs_PBMsgInfo.strMsgName = "B2C_NEW_GANG_BATTLE_STATUS_CH";

                // No field info is added before this call, so the record lists no fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            PBBase.CPBMessageInfo tpMsgInfo = gs_PBMsgInfo;
            return tpMsgInfo;
        }
    }
}
