/*
 * Declares the C2B_ACHIEVESTAMP_TOPLIST request, which has no fields. The descriptor built on the
 * first GetPBMsgInfo call holds only the package, name and type, and every later call returns it.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackAchieveStamp
{
    // 取成就排行
    public class C2B_ACHIEVESTAMP_TOPLIST : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackAchieveStamp";
                gs_PBMsgInfo.strMsgName = "C2B_ACHIEVESTAMP_TOPLIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ACHIEVESTAMP_TOPLIST);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
}
