using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    // 竞技场可见对手排名
    public class M2C_ARENA_EN_VIEW_RANKS_GET : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "M2C_ARENA_EN_VIEW_RANKS_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ARENA_EN_VIEW_RANKS_GET);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "arr_arena_rank", true, true, ArenaChRank.GetPBMsgInfo(), typeof(List<ArenaChRank>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<ArenaChRank> arr_arena_rank { get { return _arr_arena_rank; } set { _arr_arena_rank = value; } }
        private List<ArenaChRank> _arr_arena_rank = null;
    }
}
