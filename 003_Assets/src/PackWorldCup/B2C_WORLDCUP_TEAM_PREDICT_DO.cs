/*
 * Defines B2C_WORLDCUP_TEAM_PREDICT_DO, a message with no fields. Its descriptor is built on the
 * first GetPBMsgInfo call, cached in gs_PBMsgInfo and returned unchanged afterwards.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackWorldCup
{
    public class B2C_WORLDCUP_TEAM_PREDICT_DO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackWorldCup";
                gs_PBMsgInfo.strMsgName = "B2C_WORLDCUP_TEAM_PREDICT_DO";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WORLDCUP_TEAM_PREDICT_DO);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
}
