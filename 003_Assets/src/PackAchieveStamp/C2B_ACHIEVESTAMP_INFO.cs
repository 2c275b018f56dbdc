/*
 * Declares the C2B_ACHIEVESTAMP_INFO request, which has no fields. GetPBMsgInfo registers only the
 * package, name and type, calls AddFldInfoFinished, and caches the result for later calls.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackAchieveStamp
{
    // 取自己的成就
    public class C2B_ACHIEVESTAMP_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackAchieveStamp";
                gs_PBMsgInfo.strMsgName = "C2B_ACHIEVESTAMP_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ACHIEVESTAMP_INFO);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
}
