using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 决赛准备区信息
    public class PKM2C_BEST_TEAM_JS_PRE_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKM2C_BEST_TEAM_JS_PRE_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_BEST_TEAM_JS_PRE_INFO);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "top_n", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "start_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "vs_info", false, false, best_team_js_vs_info.GetPBMsgInfo(), typeof(best_team_js_vs_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "pre_members", true, true, js_pre_member_info.GetPBMsgInfo(), typeof(List<js_pre_member_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 top_n { get { return _top_n.Value; } set { _top_n = value; } }
        private System.Nullable<Int32> _top_n = null;
        public Int32 start_time { get { return _start_time.Value; } set { _start_time = value; } }
        private System.Nullable<Int32> _start_time = null;
        public best_team_js_vs_info vs_info { get { return _vs_info; } set { _vs_info = value; } }
        private best_team_js_vs_info _vs_info = null;
        public List<js_pre_member_info> pre_members { get { return _pre_members; } set { _pre_members = value; } }
        private List<js_pre_member_info> _pre_members = null;
    }
}
