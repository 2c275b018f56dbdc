/*
 * Defines the team prediction result message: a repeated team_info of WorldCupTeamInfo, two int
 * counts, and a repeated arr_nick of strings. GetPBMsgInfo builds the four-field descriptor once
 * and nests the WorldCupTeamInfo descriptor for field 1.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackWorldCup
{
    public class B2C_WORLDCUP_TEAM_PREDICT_RESULT : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackWorldCup";
                gs_PBMsgInfo.strMsgName = "B2C_WORLDCUP_TEAM_PREDICT_RESULT";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WORLDCUP_TEAM_PREDICT_RESULT);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "team_info", true, true, WorldCupTeamInfo.GetPBMsgInfo(), typeof(List<WorldCupTeamInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "my_win_num", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "win_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "arr_nick", true, true, null, typeof(List<String>), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Both team_info and arr_nick start as null rather than empty, so check them for null
        /// before iterating.
        /// </summary>
        public List<WorldCupTeamInfo> team_info { get { return _team_info; } set { _team_info = value; } }
        private List<WorldCupTeamInfo> _team_info = null;
        /// <summary>
        /// Exposed as int?, so a my_win_num that was never set reads as null, and callers must test
        /// HasValue.
        /// </summary>
        public System.Nullable<Int32> my_win_num { get { return _my_win_num; } set { _my_win_num = value; } }
        private System.Nullable<Int32> _my_win_num = null;
        /// <summary>
        /// Unlike my_win_num, this getter returns _win_num.Value, which throws
        /// InvalidOperationException when win_num was never set.
        /// </summary>
        public Int32 win_num { get { return _win_num.Value; } set { _win_num = value; } }
        private System.Nullable<Int32> _win_num = null;
        public List<String> arr_nick { get { return _arr_nick; } set { _arr_nick = value; } }
        private List<String> _arr_nick = null;
    }
}
