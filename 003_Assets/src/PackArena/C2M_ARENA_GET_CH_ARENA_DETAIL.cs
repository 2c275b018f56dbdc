using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    // 取竞技场角色详情
    public class C2M_ARENA_GET_CH_ARENA_DETAIL : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "C2M_ARENA_GET_CH_ARENA_DETAIL";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ARENA_GET_CH_ARENA_DETAIL);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "arr_cid", true, true, null, typeof(List<Int32>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<Int32> arr_cid { get { return _arr_cid; } set { _arr_cid = value; } }
        private List<Int32> _arr_cid = null;
    }
}
