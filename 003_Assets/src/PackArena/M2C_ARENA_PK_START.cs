using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    public class M2C_ARENA_PK_START : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "M2C_ARENA_PK_START";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ARENA_PK_START);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "is_need_pk", false, false, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "passive_pk_cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "passive_pk_rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Boolean is_need_pk { get { return _is_need_pk.Value; } set { _is_need_pk = value; } }
        private System.Nullable<Boolean> _is_need_pk = null;
        public Int32 passive_pk_cid { get { return _passive_pk_cid.Value; } set { _passive_pk_cid = value; } }
        private System.Nullable<Int32> _passive_pk_cid = null;
        public Int32 passive_pk_rank { get { return _passive_pk_rank.Value; } set { _passive_pk_rank = value; } }
        private System.Nullable<Int32> _passive_pk_rank = null;
    }
}
