using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 取初赛排行
    public class C2PKB_BEST_TEAM_GET_TOP_LIST_CS : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "C2PKB_BEST_TEAM_GET_TOP_LIST_CS";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_GET_TOP_LIST_CS);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "unique_key", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public String unique_key { get { return _unique_key; } set { _unique_key = value; } }
        private String _unique_key = null;
    }
}
