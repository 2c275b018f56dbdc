using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 初赛排行和自己队伍的积分
    public class PKB2C_BEST_TEAM_GET_TOP_LIST_CS : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_GET_TOP_LIST_CS";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_GET_TOP_LIST_CS);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "start_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "score", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (5, "toplist", true, true, cs_team_base.GetPBMsgInfo(), typeof(List<cs_team_base>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 start_time { get { return _start_time.Value; } set { _start_time = value; } }
        private System.Nullable<Int32> _start_time = null;
        public Int32 end_time { get { return _end_time.Value; } set { _end_time = value; } }
        private System.Nullable<Int32> _end_time = null;
        public Int32 score { get { return _score.Value; } set { _score = value; } }
        private System.Nullable<Int32> _score = null;
        public Int32 rank { get { return _rank.Value; } set { _rank = value; } }
        private System.Nullable<Int32> _rank = null;
        public List<cs_team_base> toplist { get { return _toplist; } set { _toplist = value; } }
        private List<cs_team_base> _toplist = null;
    }
}
