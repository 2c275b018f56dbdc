using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    // 竞技场挑战结果
    public class C2M_ARENA_PK_FINISH : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "C2M_ARENA_PK_FINISH";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ARENA_PK_FINISH);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "passive_pk_cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "passive_pk_rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "is_win", false, false, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "attrib_check", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 passive_pk_cid { get { return _passive_pk_cid.Value; } set { _passive_pk_cid = value; } }
        private System.Nullable<Int32> _passive_pk_cid = null;
        public Int32 passive_pk_rank { get { return _passive_pk_rank.Value; } set { _passive_pk_rank = value; } }
        private System.Nullable<Int32> _passive_pk_rank = null;
        public Boolean is_win { get { return _is_win.Value; } set { _is_win = value; } }
        private System.Nullable<Boolean> _is_win = null;
        public String attrib_check { get { return _attrib_check; } set { _attrib_check = value; } }
        private String _attrib_check = null;
    }
}
