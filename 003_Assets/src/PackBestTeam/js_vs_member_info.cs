using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 决赛一方的成员
    public class js_vs_member_info : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "js_vs_member_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(js_vs_member_info);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "fc", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "prof", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "gender", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (5, "head_id", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (6, "is_entry", false, false, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public String nick { get { return _nick; } set { _nick = value; } }
        private String _nick = null;
        public Int32 fc { get { return _fc.Value; } set { _fc = value; } }
        private System.Nullable<Int32> _fc = null;
        public Int32 prof { get { return _prof.Value; } set { _prof = value; } }
        private System.Nullable<Int32> _prof = null;
        public Int32 gender { get { return _gender.Value; } set { _gender = value; } }
        private System.Nullable<Int32> _gender = null;
        public System.Nullable<Int32> head_id { get { return _head_id; } set { _head_id = value; } }
        private System.Nullable<Int32> _head_id = null;
        public Boolean is_entry { get { return _is_entry.Value; } set { _is_entry = value; } }
        private System.Nullable<Boolean> _is_entry = null;
    }
}
