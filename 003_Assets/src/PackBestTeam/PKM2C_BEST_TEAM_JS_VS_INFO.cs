using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 决赛开战
    public class PKM2C_BEST_TEAM_JS_VS_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKM2C_BEST_TEAM_JS_VS_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_BEST_TEAM_JS_VS_INFO);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "top_n", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "round", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "start_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (5, "camp1", false, false, js_vs_camp_info.GetPBMsgInfo(), typeof(js_vs_camp_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (6, "camp2", false, false, js_vs_camp_info.GetPBMsgInfo(), typeof(js_vs_camp_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 top_n { get { return _top_n.Value; } set { _top_n = value; } }
        private System.Nullable<Int32> _top_n = null;
        public Int32 round { get { return _round.Value; } set { _round = value; } }
        private System.Nullable<Int32> _round = null;
        public Int32 start_time { get { return _start_time.Value; } set { _start_time = value; } }
        private System.Nullable<Int32> _start_time = null;
        public Int32 end_time { get { return _end_time.Value; } set { _end_time = value; } }
        private System.Nullable<Int32> _end_time = null;
        public js_vs_camp_info camp1 { get { return _camp1; } set { _camp1 = value; } }
        private js_vs_camp_info _camp1 = null;
        public js_vs_camp_info camp2 { get { return _camp2; } set { _camp2 = value; } }
        private js_vs_camp_info _camp2 = null;
    }
}
