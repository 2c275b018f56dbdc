using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    public class PKM2C_BEST_TEAM_CS_UPDATE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKM2C_BEST_TEAM_CS_UPDATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_BEST_TEAM_CS_UPDATE);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "vs_infos", true, true, best_team_cs_vs_info.GetPBMsgInfo(), typeof(List<best_team_cs_vs_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<best_team_cs_vs_info> vs_infos { get { return _vs_infos; } set { _vs_infos = value; } }
        private List<best_team_cs_vs_info> _vs_infos = null;
    }
}
