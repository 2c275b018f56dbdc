/*
 * Describes a message holding one list of gang_battle_vs entries. GetPBMsgInfo builds a shared
 * descriptor for it on the first call, nesting the entry type's own descriptor, and the vs_list
 * property reads and writes the list directly.
 */
using System.Collections.Generic;
using PBBase;

namespace PackGangBattleNew
{
    public class B2C_NEW_GANG_BATTLE_VS_HISTORY : IPBData
    {
        private List<gang_battle_vs> _vs_list;

        public B2C_NEW_GANG_BATTLE_VS_HISTORY()
        {
        }

        static CPBMessageInfo gs_PBMsgInfo = null;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_NEW_GANG_BATTLE_VS_HISTORY);
                gs_PBMsgInfo.strMsgName = "B2C_NEW_GANG_BATTLE_VS_HISTORY";
                gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
                // Unlike the scalar fields in the other records, this field passes true for both
                // flags and hands over gang_battle_vs's descriptor, which that type also builds on
                // demand.
                CPBFieldInfo stPBFldInfo = new CPBFieldInfo(1, "vs_list", true, true, gang_battle_vs.GetPBMsgInfo(), typeof(List<gang_battle_vs>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<gang_battle_vs> vs_list
        {
            get
            {
                return this._vs_list;
            }
            set
            {
                this._vs_list = value;
            }
        }
    }
}
