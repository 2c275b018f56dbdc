using System;
using System.Collections.Generic;
using PBBase;

namespace PackFuzhan
{
    public class B2C_FUZHAN_TOPLIST : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackFuzhan";
                gs_PBMsgInfo.strMsgName = "B2C_FUZHAN_TOPLIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FUZHAN_TOPLIST);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "toplists", true, true, toplist.GetPBMsgInfo(), typeof(List<toplist>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<toplist> toplists { get { return _toplists; } set { _toplists = value; } }
        private List<toplist> _toplists = null;
    }
}
