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
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "time1", false, false, fuzhan_time.GetPBMsgInfo(), typeof(fuzhan_time), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "time2", false, false, fuzhan_time.GetPBMsgInfo(), typeof(fuzhan_time), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "time3", false, false, fuzhan_time.GetPBMsgInfo(), typeof(fuzhan_time), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public fuzhan_time time1 { get { return _time1; } set { _time1 = value; } }
        private fuzhan_time _time1 = null;
        public fuzhan_time time2 { get { return _time2; } set { _time2 = value; } }
        private fuzhan_time _time2 = null;
        public fuzhan_time time3 { get { return _time3; } set { _time3 = value; } }
        private fuzhan_time _time3 = null;
    }
}
