using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    public class C2M_ARENA_PK_LOG_GET : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "C2M_ARENA_PK_LOG_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ARENA_PK_LOG_GET);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
}
