/*
 * Defines a message with one repeated field, team_info, whose entries are WorldCupTeamInfo
 * messages. Building this descriptor calls WorldCupTeamInfo.GetPBMsgInfo first. On its own first
 * call, that method also requests the WorldCupTeamCountryInfo descriptor, so the nested
 * descriptors exist before this one is finished.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackWorldCup
{
    public class B2C_WORLDCUP_TEAM_PREDICT_LIST : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackWorldCup";
                gs_PBMsgInfo.strMsgName = "B2C_WORLDCUP_TEAM_PREDICT_LIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WORLDCUP_TEAM_PREDICT_LIST);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "team_info", true, true, WorldCupTeamInfo.GetPBMsgInfo(), typeof(List<WorldCupTeamInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<WorldCupTeamInfo> team_info { get { return _team_info; } set { _team_info = value; } }
        /// <summary>
        /// Starts as null, not an empty list, so readers must check it before iterating.
        /// </summary>
        private List<WorldCupTeamInfo> _team_info = null;
    }
}
