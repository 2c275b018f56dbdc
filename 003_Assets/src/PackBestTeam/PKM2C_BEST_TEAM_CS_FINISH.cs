using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 初赛结束
    public class PKM2C_BEST_TEAM_CS_FINISH : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKM2C_BEST_TEAM_CS_FINISH";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_BEST_TEAM_CS_FINISH);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "is_win", false, false, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "score", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Boolean is_win { get { return _is_win.Value; } set { _is_win = value; } }
        private System.Nullable<Boolean> _is_win = null;
        public Int32 score { get { return _score.Value; } set { _score = value; } }
        private System.Nullable<Int32> _score = null;
    }
}
