using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
    // 初赛开战
    public class PKM2C_BEST_TEAM_CS_VS_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKM2C_BEST_TEAM_CS_VS_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_BEST_TEAM_CS_VS_INFO);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "start_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "vs_infos", true, true, best_team_cs_vs_info.GetPBMsgInfo(), typeof(List<best_team_cs_vs_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 start_time { get { return _start_time.Value; } set { _start_time = value; } }
        private System.Nullable<Int32> _start_time = null;
        public Int32 end_time { get { return _end_time.Value; } set { _end_time = value; } }
        private System.Nullable<Int32> _end_time = null;
        public List<best_team_cs_vs_info> vs_infos { get { return _vs_infos; } set { _vs_infos = value; } }
        private List<best_team_cs_vs_info> _vs_infos = null;
    }
}
