using System;
using System.Collections.Generic;
using PBBase;

namespace PackFuzhan
{
    // 取服战排行
    public class C2B_FUZHAN_TOPLIST : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackFuzhan";
                gs_PBMsgInfo.strMsgName = "C2B_FUZHAN_TOPLIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FUZHAN_TOPLIST);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
}
