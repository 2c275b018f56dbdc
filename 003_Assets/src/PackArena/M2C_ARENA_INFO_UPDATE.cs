using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    public class M2C_ARENA_INFO_UPDATE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "M2C_ARENA_INFO_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ARENA_INFO_UPDATE);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "reward_exp", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 rank { get { return _rank.Value; } set { _rank = value; } }
        private System.Nullable<Int32> _rank = null;
        public Int32 reward_exp { get { return _reward_exp.Value; } set { _reward_exp = value; } }
        private System.Nullable<Int32> _reward_exp = null;
    }
}
