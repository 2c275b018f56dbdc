/*
 * Describes PKM2C_SHENBEIWAR_TOP5_SCORE as a single repeated list of ShenBeiWarRoleScore messages
 * in field 1. The nested descriptor is fetched while this one is built.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackShenBeiWar
{
    // 圣杯战排行
    public class PKM2C_SHENBEIWAR_TOP5_SCORE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackShenBeiWar";
                gs_PBMsgInfo.strMsgName = "PKM2C_SHENBEIWAR_TOP5_SCORE";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_SHENBEIWAR_TOP5_SCORE);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "top5score", true, true, ShenBeiWarRoleScore.GetPBMsgInfo(), typeof(List<ShenBeiWarRoleScore>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// Nothing here limits how many entries the list holds, and it is null until it is
        /// assigned.
        /// </summary>
        public List<ShenBeiWarRoleScore> top5score { get { return _top5score; } set { _top5score = value; } }
        private List<ShenBeiWarRoleScore> _top5score = null;
    }
}
