using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 决赛准备区的成员
    public class js_pre_member_info : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "js_pre_member_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(js_pre_member_info);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "round", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "is_entry", false, false, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public String nick { get { return _nick; } set { _nick = value; } }
        private String _nick = null;
        public Int32 round { get { return _round.Value; } set { _round = value; } }
        private System.Nullable<Int32> _round = null;
        public Boolean is_entry { get { return _is_entry.Value; } set { _is_entry = value; } }
        private System.Nullable<Boolean> _is_entry = null;
    }
}
