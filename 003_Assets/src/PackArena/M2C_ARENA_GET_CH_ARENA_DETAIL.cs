using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    public class M2C_ARENA_GET_CH_ARENA_DETAIL : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "M2C_ARENA_GET_CH_ARENA_DETAIL";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ARENA_GET_CH_ARENA_DETAIL);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "arr_arena_ch_detail", true, true, ChArenaDetail.GetPBMsgInfo(), typeof(List<ChArenaDetail>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<ChArenaDetail> arr_arena_ch_detail { get { return _arr_arena_ch_detail; } set { _arr_arena_ch_detail = value; } }
        private List<ChArenaDetail> _arr_arena_ch_detail = null;
    }
}
