using System;
using System.Collections.Generic;
using PBBase;

namespace PackFuzhan
{
    // 自己的积分
    public class M2C_FUZHAN_CH_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackFuzhan";
                gs_PBMsgInfo.strMsgName = "M2C_FUZHAN_CH_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FUZHAN_CH_INFO);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "score", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 score { get { return _score.Value; } set { _score = value; } }
        private System.Nullable<Int32> _score = null;
    }
}
