using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 赛区的赛程
    public class PKB2C_BEST_TEAM_GET_SCHEDULE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_GET_SCHEDULE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_GET_SCHEDULE);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "level_key", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "schedules", true, true, schedule.GetPBMsgInfo(), typeof(List<schedule>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 level_key { get { return _level_key.Value; } set { _level_key = value; } }
        private System.Nullable<Int32> _level_key = null;
        public List<schedule> schedules { get { return _schedules; } set { _schedules = value; } }
        private List<schedule> _schedules = null;
    }
}
