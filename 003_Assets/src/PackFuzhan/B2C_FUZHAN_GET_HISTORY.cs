using System;
using System.Collections.Generic;
using PBBase;

namespace PackFuzhan
{
    public class B2C_FUZHAN_GET_HISTORY : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackFuzhan";
                gs_PBMsgInfo.strMsgName = "B2C_FUZHAN_GET_HISTORY";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FUZHAN_GET_HISTORY);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "index", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "total", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "fight_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "vs_infos", true, true, fuzhan_vs_info.GetPBMsgInfo(), typeof(List<fuzhan_vs_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 index { get { return _index.Value; } set { _index = value; } }
        private System.Nullable<Int32> _index = null;
        public Int32 total { get { return _total.Value; } set { _total = value; } }
        private System.Nullable<Int32> _total = null;
        public Int32 fight_time { get { return _fight_time.Value; } set { _fight_time = value; } }
        private System.Nullable<Int32> _fight_time = null;
        public List<fuzhan_vs_info> vs_infos { get { return _vs_infos; } set { _vs_infos = value; } }
        private List<fuzhan_vs_info> _vs_infos = null;
    }
}
