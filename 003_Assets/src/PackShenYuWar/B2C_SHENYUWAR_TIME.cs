using System;
using System.Collections.Generic;
using PBBase;

namespace PackShenYuWar
{
    // 圣域战时间
    public class B2C_SHENYUWAR_TIME : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackShenYuWar";
                gs_PBMsgInfo.strMsgName = "B2C_SHENYUWAR_TIME";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SHENYUWAR_TIME);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "prepare_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "start_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "finish_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 prepare_time { get { return _prepare_time.Value; } set { _prepare_time = value; } }
        private System.Nullable<Int32> _prepare_time = null;
        public Int32 start_time { get { return _start_time.Value; } set { _start_time = value; } }
        private System.Nullable<Int32> _start_time = null;
        public Int32 finish_time { get { return _finish_time.Value; } set { _finish_time = value; } }
        private System.Nullable<Int32> _finish_time = null;
    }
}
