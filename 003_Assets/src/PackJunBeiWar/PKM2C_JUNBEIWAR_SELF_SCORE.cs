using System;
using System.Collections.Generic;
using PBBase;

namespace PackJunBeiWar
{
    // 自己的积分
    public class PKM2C_JUNBEIWAR_SELF_SCORE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackJunBeiWar";
                gs_PBMsgInfo.strMsgName = "PKM2C_JUNBEIWAR_SELF_SCORE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_JUNBEIWAR_SELF_SCORE);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "score", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 rank { get { return _rank.Value; } set { _rank = value; } }
        private System.Nullable<Int32> _rank = null;
        public Int32 score { get { return _score.Value; } set { _score = value; } }
        private System.Nullable<Int32> _score = null;
    }
}
