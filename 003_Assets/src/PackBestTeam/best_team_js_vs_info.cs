using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 决赛的一组对阵
    public class best_team_js_vs_info : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "best_team_js_vs_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(best_team_js_vs_info);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "key", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "group_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "team1_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "team1_title", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (5, "team1_score", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (6, "team2_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (7, "team2_title", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (8, "team2_score", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 key { get { return _key.Value; } set { _key = value; } }
        private System.Nullable<Int32> _key = null;
        public Int32 group_id { get { return _group_id.Value; } set { _group_id = value; } }
        private System.Nullable<Int32> _group_id = null;
        public Int32 team1_id { get { return _team1_id.Value; } set { _team1_id = value; } }
        private System.Nullable<Int32> _team1_id = null;
        public String team1_title { get { return _team1_title; } set { _team1_title = value; } }
        private String _team1_title = null;
        public Int32 team1_score { get { return _team1_score.Value; } set { _team1_score = value; } }
        private System.Nullable<Int32> _team1_score = null;
        public Int32 team2_id { get { return _team2_id.Value; } set { _team2_id = value; } }
        private System.Nullable<Int32> _team2_id = null;
        public String team2_title { get { return _team2_title; } set { _team2_title = value; } }
        private String _team2_title = null;
        public Int32 team2_score { get { return _team2_score.Value; } set { _team2_score = value; } }
        private System.Nullable<Int32> _team2_score = null;
    }
}
