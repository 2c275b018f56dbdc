using System;
using System.Collections.Generic;
using PBBase;

namespace PackHorseRace
{
    // 取赛马信息
    public class C2B_HORSE_RACE_MAIN : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackHorseRace";
                gs_PBMsgInfo.strMsgName = "C2B_HORSE_RACE_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HORSE_RACE_MAIN);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
}
