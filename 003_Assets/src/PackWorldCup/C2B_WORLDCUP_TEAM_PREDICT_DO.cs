/*
 * Defines the request that submits a group prediction as one repeated int field, country_ids. The
 * field is registered as field 1 on a descriptor that is built once and cached.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackWorldCup
{
    // 提交小组预测
    public class C2B_WORLDCUP_TEAM_PREDICT_DO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackWorldCup";
                gs_PBMsgInfo.strMsgName = "C2B_WORLDCUP_TEAM_PREDICT_DO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WORLDCUP_TEAM_PREDICT_DO);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "country_ids", true, true, null, typeof(List<Int32>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<Int32> country_ids { get { return _country_ids; } set { _country_ids = value; } }
        /// <summary>
        /// Starts as null rather than an empty list, so assign a list before adding ids.
        /// </summary>
        private List<Int32> _country_ids = null;
    }
}
