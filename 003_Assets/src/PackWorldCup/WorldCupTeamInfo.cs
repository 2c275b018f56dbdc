/*
 * Defines one group entry: a bool is_open and a repeated list of WorldCupTeamCountryInfo messages,
 * whose descriptor is fetched while this one is built. B2C_WORLDCUP_TEAM_PREDICT_LIST and
 * B2C_WORLDCUP_TEAM_PREDICT_RESULT nest this descriptor in their team_info field.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackWorldCup
{
    // 一个小组的开放状态和国家
    public class WorldCupTeamInfo : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackWorldCup";
                gs_PBMsgInfo.strMsgName = "WorldCupTeamInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(WorldCupTeamInfo);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "is_open", false, false, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "country_info", true, true, WorldCupTeamCountryInfo.GetPBMsgInfo(), typeof(List<WorldCupTeamCountryInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Reads _is_open.Value, so reading is_open before it is set throws
        /// InvalidOperationException rather than returning false.
        /// </summary>
        public Boolean is_open { get { return _is_open.Value; } set { _is_open = value; } }
        private System.Nullable<Boolean> _is_open = null;
        public List<WorldCupTeamCountryInfo> country_info { get { return _country_info; } set { _country_info = value; } }
        /// <summary>
        /// Null until assigned, not an empty list.
        /// </summary>
        private List<WorldCupTeamCountryInfo> _country_info = null;
    }
}
