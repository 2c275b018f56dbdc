using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 一组对阵的各轮结果
    public class PKB2C_BEST_TEAM_JS_GET_RESULT : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_JS_GET_RESULT";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_JS_GET_RESULT);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "vs_info", false, false, best_team_js_vs_info.GetPBMsgInfo(), typeof(best_team_js_vs_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "results", true, true, round_result.GetPBMsgInfo(), typeof(List<round_result>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public best_team_js_vs_info vs_info { get { return _vs_info; } set { _vs_info = value; } }
        private best_team_js_vs_info _vs_info = null;
        public List<round_result> results { get { return _results; } set { _results = value; } }
        private List<round_result> _results = null;
    }
}
