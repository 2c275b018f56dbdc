using System;
using System.Collections.Generic;
using PBBase;

namespace PackFuzhan
{
    // 战场内的个人积分
    public class battle_rank : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackFuzhan";
                gs_PBMsgInfo.strMsgName = "battle_rank";
                gs_PBMsgInfo.tpCreateMsg = typeof(battle_rank);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "score", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "zhenying", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public String nick { get { return _nick; } set { _nick = value; } }
        private String _nick = null;
        public Int32 score { get { return _score.Value; } set { _score = value; } }
        private System.Nullable<Int32> _score = null;
        public Int32 zhenying { get { return _zhenying.Value; } set { _zhenying = value; } }
        private System.Nullable<Int32> _zhenying = null;
    }
}
