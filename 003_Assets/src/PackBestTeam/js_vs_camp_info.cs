using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 决赛的一方
    public class js_vs_camp_info : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "js_vs_camp_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(js_vs_camp_info);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "team_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "total_fc", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "members", true, true, js_vs_member_info.GetPBMsgInfo(), typeof(List<js_vs_member_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 team_id { get { return _team_id.Value; } set { _team_id = value; } }
        private System.Nullable<Int32> _team_id = null;
        public Int32 total_fc { get { return _total_fc.Value; } set { _total_fc = value; } }
        private System.Nullable<Int32> _total_fc = null;
        public List<js_vs_member_info> members { get { return _members; } set { _members = value; } }
        private List<js_vs_member_info> _members = null;
    }
}
