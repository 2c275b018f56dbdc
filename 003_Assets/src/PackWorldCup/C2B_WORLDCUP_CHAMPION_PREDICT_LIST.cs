/*
 * Defines a request with no fields that asks for the champion predictions. GetPBMsgInfo creates
 * the descriptor on first use, fills in the package name, message name and type, and caches it in
 * gs_PBMsgInfo.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackWorldCup
{
    // 取冠军预测
    public class C2B_WORLDCUP_CHAMPION_PREDICT_LIST : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackWorldCup";
                gs_PBMsgInfo.strMsgName = "C2B_WORLDCUP_CHAMPION_PREDICT_LIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WORLDCUP_CHAMPION_PREDICT_LIST);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
}
