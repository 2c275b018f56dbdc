using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 决赛双方剩余生命
    public class PKM2C_BEST_TEAM_JS_UPDATE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKM2C_BEST_TEAM_JS_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_BEST_TEAM_JS_UPDATE);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "camp1_life", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "camp2_life", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 camp1_life { get { return _camp1_life.Value; } set { _camp1_life = value; } }
        private System.Nullable<Int32> _camp1_life = null;
        public Int32 camp2_life { get { return _camp2_life.Value; } set { _camp2_life = value; } }
        private System.Nullable<Int32> _camp2_life = null;
    }
}
