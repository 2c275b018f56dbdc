using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    public class PKB2C_BEST_TEAM_JS_STAND_BY : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_JS_STAND_BY";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_JS_STAND_BY);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "key", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 key { get { return _key.Value; } set { _key = value; } }
        private System.Nullable<Int32> _key = null;
    }
}
