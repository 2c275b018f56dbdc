using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 初赛战场里一方的剩余生命
    public class best_team_cs_vs_info : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "best_team_cs_vs_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(best_team_cs_vs_info);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "gcid", false, false, null, typeof(Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "life", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int64 gcid { get { return _gcid.Value; } set { _gcid = value; } }
        private System.Nullable<Int64> _gcid = null;
        public Int32 life { get { return _life.Value; } set { _life = value; } }
        private System.Nullable<Int32> _life = null;
    }
}
