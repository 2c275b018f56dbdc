using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    // 发起竞技场挑战
    public class C2M_ARENA_PK_START : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "C2M_ARENA_PK_START";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ARENA_PK_START);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "passive_pk_cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "passive_pk_rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "my_rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 passive_pk_cid { get { return _passive_pk_cid.Value; } set { _passive_pk_cid = value; } }
        private System.Nullable<Int32> _passive_pk_cid = null;
        public Int32 passive_pk_rank { get { return _passive_pk_rank.Value; } set { _passive_pk_rank = value; } }
        private System.Nullable<Int32> _passive_pk_rank = null;
        public Int32 my_rank { get { return _my_rank.Value; } set { _my_rank = value; } }
        private System.Nullable<Int32> _my_rank = null;
    }
}
