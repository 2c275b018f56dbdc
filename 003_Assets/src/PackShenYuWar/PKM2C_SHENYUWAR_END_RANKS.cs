using System;
using System.Collections.Generic;
using PBBase;

namespace PackShenYuWar
{
    // 结束排名
    public class PKM2C_SHENYUWAR_END_RANKS : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackShenYuWar";
                gs_PBMsgInfo.strMsgName = "PKM2C_SHENYUWAR_END_RANKS";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_SHENYUWAR_END_RANKS);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "ranks", true, true, ShenYuWarEndRankInfo.GetPBMsgInfo(), typeof(List<ShenYuWarEndRankInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<ShenYuWarEndRankInfo> ranks { get { return _ranks; } set { _ranks = value; } }
        private List<ShenYuWarEndRankInfo> _ranks = null;
    }
}
