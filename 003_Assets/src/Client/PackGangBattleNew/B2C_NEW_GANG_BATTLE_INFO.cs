/*
 * Declares a second message type that holds a single gang_battle_info under field tag 1, laid out
 * the same way as the sign-up message. Its static descriptor is created lazily by GetPBMsgInfo and
 * reused afterwards. Field details are registered first and closed with AddFldInfoFinished.
 */
using PBBase;

namespace PackGangBattleNew
{
    //接收消息
    public class B2C_NEW_GANG_BATTLE_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private gang_battle_info _battle_info;
        public B2C_NEW_GANG_BATTLE_INFO()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The whole block runs only while the static is still null, so the nested lookup and
            // field registration happen once per process.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_NEW_GANG_BATTLE_INFO);
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                gs_PBMsgInfo.strMsgName = "B2C_NEW_GANG_BATTLE_INFO";

                PBBase.CPBFieldInfo tpFldInfo;

                tpFldInfo = new PBBase.CPBFieldInfo(1, "battle_info", false, false, gang_battle_info.GetPBMsgInfo(), typeof(gang_battle_info),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(tpFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            PBBase.CPBMessageInfo tpMsgInfo = gs_PBMsgInfo;
            return tpMsgInfo;
        }

        public gang_battle_info battle_info
        {
            get
            {
                return this._battle_info;
            }
            set
            {
                this._battle_info = value;
            }
        }
    }
}
