using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 初赛匹配成功
    public class PKM2C_BEST_TEAM_CS_MATCH_SUC : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKM2C_BEST_TEAM_CS_MATCH_SUC";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_BEST_TEAM_CS_MATCH_SUC);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
}
