/*
 * Declares an outgoing request with one optional uint32, update_time, and builds its PBBase
 * descriptor lazily in GetPBMsgInfo. The descriptor is cached statically, and the property exposes
 * the nullable value unchanged.
 */
using System;
using PBBase;

namespace PackGangBattleNew
{
    //发送消息
    public class C2B_NEW_GANG_BATTLE_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        
        private System.Nullable<uint> _update_time;
        public C2B_NEW_GANG_BATTLE_INFO()
        {
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_NEW_GANG_BATTLE_INFO);
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                gs_PBMsgInfo.strMsgName = "C2B_NEW_GANG_BATTLE_INFO";

                PBBase.CPBFieldInfo tpFldInfo;

                // The only field, tag 1, is a uint32 and passes false,true. That flag pair differs
                // from both the nested-message fields and the reward lists in this package.
                tpFldInfo = new PBBase.CPBFieldInfo(1, "update_time", false, true, null, typeof(uint),
                    (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tpFldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            PBBase.CPBMessageInfo tpMsgInfo = gs_PBMsgInfo;
            return tpMsgInfo;
        }

        /// <summary>
        /// Unlike ver in the reward config, this property returns the Nullable itself, so leaving
        /// it unset yields null rather than an exception.
        /// </summary>
        public System.Nullable<uint> update_time
        {
            get
            {
                return this._update_time;
            }
            set
            {
                this._update_time = value;
            }
        }
    }
}
