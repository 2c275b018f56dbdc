using System;
using System.Collections.Generic;
using PBBase;

namespace PackShenYuWar
{
    // 圣域战排行
    public class PKM2C_SHENYUWAR_TOP5_SCORE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackShenYuWar";
                gs_PBMsgInfo.strMsgName = "PKM2C_SHENYUWAR_TOP5_SCORE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_SHENYUWAR_TOP5_SCORE);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "top5score", true, true, ShenYuWarRoleScore.GetPBMsgInfo(), typeof(List<ShenYuWarRoleScore>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<ShenYuWarRoleScore> top5score { get { return _top5score; } set { _top5score = value; } }
        private List<ShenYuWarRoleScore> _top5score = null;
    }
}
