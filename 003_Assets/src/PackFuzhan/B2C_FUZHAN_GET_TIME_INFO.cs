using System;
using System.Collections.Generic;
using PBBase;

namespace PackFuzhan
{
    public class B2C_FUZHAN_GET_TIME_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackFuzhan";
                gs_PBMsgInfo.strMsgName = "B2C_FUZHAN_GET_TIME_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FUZHAN_GET_TIME_INFO);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "time1", false, false, time_info.GetPBMsgInfo(), typeof(time_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "time2", false, false, time_info.GetPBMsgInfo(), typeof(time_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "time3", false, false, time_info.GetPBMsgInfo(), typeof(time_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public time_info time1 { get { return _time1; } set { _time1 = value; } }
        private time_info _time1 = null;
        public time_info time2 { get { return _time2; } set { _time2 = value; } }
        private time_info _time2 = null;
        public time_info time3 { get { return _time3; } set { _time3 = value; } }
        private time_info _time3 = null;
    }
}
