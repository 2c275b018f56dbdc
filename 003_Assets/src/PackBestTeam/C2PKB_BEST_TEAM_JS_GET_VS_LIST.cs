using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 取决赛对阵
    public class C2PKB_BEST_TEAM_JS_GET_VS_LIST : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "C2PKB_BEST_TEAM_JS_GET_VS_LIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_JS_GET_VS_LIST);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "level_key", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "updated_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "top_n", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 level_key { get { return _level_key.Value; } set { _level_key = value; } }
        private System.Nullable<Int32> _level_key = null;
        public Int32 updated_time { get { return _updated_time.Value; } set { _updated_time = value; } }
        private System.Nullable<Int32> _updated_time = null;
        public System.Nullable<Int32> top_n { get { return _top_n; } set { _top_n = value; } }
        private System.Nullable<Int32> _top_n = null;
    }
}
