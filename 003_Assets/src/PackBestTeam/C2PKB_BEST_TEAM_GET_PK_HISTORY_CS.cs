using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 取初赛战斗记录
    public class C2PKB_BEST_TEAM_GET_PK_HISTORY_CS : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "C2PKB_BEST_TEAM_GET_PK_HISTORY_CS";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_GET_PK_HISTORY_CS);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "team_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 team_id { get { return _team_id.Value; } set { _team_id = value; } }
        private System.Nullable<Int32> _team_id = null;
    }
}
