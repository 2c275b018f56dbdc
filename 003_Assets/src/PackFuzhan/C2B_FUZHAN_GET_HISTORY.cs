using System;
using System.Collections.Generic;
using PBBase;

namespace PackFuzhan
{
    // 取服战历史
    public class C2B_FUZHAN_GET_HISTORY : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackFuzhan";
                gs_PBMsgInfo.strMsgName = "C2B_FUZHAN_GET_HISTORY";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FUZHAN_GET_HISTORY);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "index", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 index { get { return _index.Value; } set { _index = value; } }
        private System.Nullable<Int32> _index = null;
    }
}
