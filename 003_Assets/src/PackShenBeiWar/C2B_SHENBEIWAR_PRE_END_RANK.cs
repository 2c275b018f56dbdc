/*
 * Builds, on first request, one shared metadata record that links the package and message names to
 * this field-less message class.
 */
using UnityEngine;
using PBBase;

namespace PackShenBeiWar {
    //CB申请本次战斗结束前的排名
    public class C2B_SHENBEIWAR_PRE_END_RANK : IPBData {
        private static CPBMessageInfo gs_PBMsgInfo; 
        public static CPBMessageInfo GetPBMsgInfo() {
            // Later calls return the cached record instead of building another.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenBeiWar";
                gs_PBMsgInfo.strMsgName = "SHENBEIWAR_PRE_END_RANK";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SHENBEIWAR_PRE_END_RANK);
                // Finishes registration with no field info added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }

}
