using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    public class PKB2C_BEST_TEAM_JS_GET_VS_LIST : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_JS_GET_VS_LIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_JS_GET_VS_LIST);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "updated_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "vs_lists", true, true, best_team_round.GetPBMsgInfo(), typeof(List<best_team_round>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 updated_time { get { return _updated_time.Value; } set { _updated_time = value; } }
        private System.Nullable<Int32> _updated_time = null;
        public List<best_team_round> vs_lists { get { return _vs_lists; } set { _vs_lists = value; } }
        private List<best_team_round> _vs_lists = null;
    }
}
