using System;
using System.Collections.Generic;
using PBBase;

namespace PackFuzhan
{
    // 战场双方积分
    public class M2C_FUZHAN_BATTLE_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackFuzhan";
                gs_PBMsgInfo.strMsgName = "M2C_FUZHAN_BATTLE_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FUZHAN_BATTLE_INFO);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "max_score", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "end_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "vs_info", true, true, battle_result.GetPBMsgInfo(), typeof(List<battle_result>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "toplist", true, true, battle_rank.GetPBMsgInfo(), typeof(List<battle_rank>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 max_score { get { return _max_score.Value; } set { _max_score = value; } }
        private System.Nullable<Int32> _max_score = null;
        public Int32 end_time { get { return _end_time.Value; } set { _end_time = value; } }
        private System.Nullable<Int32> _end_time = null;
        public List<battle_result> vs_info { get { return _vs_info; } set { _vs_info = value; } }
        private List<battle_result> _vs_info = null;
        public List<battle_rank> toplist { get { return _toplist; } set { _toplist = value; } }
        private List<battle_rank> _toplist = null;
    }
}
