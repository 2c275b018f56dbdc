/*
 * Holds one row of the support ranking: rank, level_key, title, cpt_nick, silver, top_n and
 * team_id. Numeric properties read their nullable backing field through .Value, so reading one
 * before it is assigned throws InvalidOperationException instead of returning 0. The strings start
 * as null. GetPBMsgInfo builds the seven-field description on the first call and returns the
 * cached one afterwards.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeamSupport
{
    // 助威排行的一项
    public class BestTeamSupportToplist : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeamSupport";
                gs_PBMsgInfo.strMsgName = "BestTeamSupportToplist";
                gs_PBMsgInfo.tpCreateMsg = typeof(BestTeamSupportToplist);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "level_key", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "title", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "cpt_nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                // silver is the only 64-bit field here. It is registered with typeof(Int64) and
                // PBDT_INT64 to match its Int64 property, so an amount such as 3000000000, which
                // is above Int32.MaxValue, fits.
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (5, "silver", false, false, null, typeof(Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (6, "top_n", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (7, "team_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// For example, reading rank on a row where it was never set throws, while a team_id set to
        /// 5 reads back as 5. Code that may get partial rows should not read unset fields through
        /// these getters.
        /// </summary>
        public Int32 rank { get { return _rank.Value; } set { _rank = value; } }
        private System.Nullable<Int32> _rank = null;
        public Int32 level_key { get { return _level_key.Value; } set { _level_key = value; } }
        private System.Nullable<Int32> _level_key = null;
        public String title { get { return _title; } set { _title = value; } }
        private String _title = null;
        public String cpt_nick { get { return _cpt_nick; } set { _cpt_nick = value; } }
        private String _cpt_nick = null;
        public Int64 silver { get { return _silver.Value; } set { _silver = value; } }
        private System.Nullable<Int64> _silver = null;
        public Int32 top_n { get { return _top_n.Value; } set { _top_n = value; } }
        private System.Nullable<Int32> _top_n = null;
        public Int32 team_id { get { return _team_id.Value; } set { _team_id = value; } }
        private System.Nullable<Int32> _team_id = null;
    }
}
