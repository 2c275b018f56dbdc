using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    public class M2C_ARENA_PK_LOG_GET : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "M2C_ARENA_PK_LOG_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ARENA_PK_LOG_GET);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "arr_pk_log", true, true, ArenaPKLog.GetPBMsgInfo(), typeof(List<ArenaPKLog>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<ArenaPKLog> arr_pk_log { get { return _arr_pk_log; } set { _arr_pk_log = value; } }
        private List<ArenaPKLog> _arr_pk_log = null;
    }
}
