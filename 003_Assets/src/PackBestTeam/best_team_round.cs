using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 决赛一轮 (某赛区的 top_n 强)
    public class best_team_round : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "best_team_round";
                gs_PBMsgInfo.tpCreateMsg = typeof(best_team_round);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "level_key", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "top_n", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "start_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (5, "vs_list", true, true, best_team_js_vs_info.GetPBMsgInfo(), typeof(List<best_team_js_vs_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 level_key { get { return _level_key.Value; } set { _level_key = value; } }
        private System.Nullable<Int32> _level_key = null;
        public Int32 top_n { get { return _top_n.Value; } set { _top_n = value; } }
        private System.Nullable<Int32> _top_n = null;
        public Int32 start_time { get { return _start_time.Value; } set { _start_time = value; } }
        private System.Nullable<Int32> _start_time = null;
        public Int32 end_time { get { return _end_time.Value; } set { _end_time = value; } }
        private System.Nullable<Int32> _end_time = null;
        public List<best_team_js_vs_info> vs_list { get { return _vs_list; } set { _vs_list = value; } }
        private List<best_team_js_vs_info> _vs_list = null;
    }
}
