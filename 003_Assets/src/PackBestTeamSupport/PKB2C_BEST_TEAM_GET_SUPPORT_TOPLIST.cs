/*
 * Carries the support ranking as a repeated list of BestTeamSupportToplist rows in field 1.
 * Building this description also builds or reuses the row description, and the result is cached in
 * the static field.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeamSupport
{
    // 助威排行
    public class PKB2C_BEST_TEAM_GET_SUPPORT_TOPLIST : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeamSupport";
                gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_GET_SUPPORT_TOPLIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_GET_SUPPORT_TOPLIST);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "support_toplist_info", true, true, BestTeamSupportToplist.GetPBMsgInfo(), typeof(List<BestTeamSupportToplist>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<BestTeamSupportToplist> support_toplist_info { get { return _support_toplist_info; } set { _support_toplist_info = value; } }
        /// <summary>
        /// Null until assigned, so handle both the unassigned case and an empty list before
        /// looping.
        /// </summary>
        private List<BestTeamSupportToplist> _support_toplist_info = null;
    }
}
