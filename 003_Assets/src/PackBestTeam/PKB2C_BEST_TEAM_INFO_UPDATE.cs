using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 自己的初赛积分和剩余次数
    public class PKB2C_BEST_TEAM_INFO_UPDATE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_INFO_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_INFO_UPDATE);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "score", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "times", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 score { get { return _score.Value; } set { _score = value; } }
        private System.Nullable<Int32> _score = null;
        public Int32 times { get { return _times.Value; } set { _times = value; } }
        private System.Nullable<Int32> _times = null;
    }
}
