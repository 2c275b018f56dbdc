using System;
using System.Collections.Generic;
using PBBase;

namespace PackBarrage
{
    // 场景里收到的弹幕
    public class M2C_BARRAGE_MSG : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBarrage";
                gs_PBMsgInfo.strMsgName = "M2C_BARRAGE_MSG";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BARRAGE_MSG);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "title", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public String title { get { return _title; } set { _title = value; } }
        private String _title = null;
    }
}
