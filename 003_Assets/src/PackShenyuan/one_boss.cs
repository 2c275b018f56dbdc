using System;
using System.Collections.Generic;
using PBBase;

namespace PackShenyuan
{
    // 场景里一个首领的状态
    public class one_boss : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackShenyuan";
                gs_PBMsgInfo.strMsgName = "one_boss";
                gs_PBMsgInfo.tpCreateMsg = typeof(one_boss);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "x", false, false, null, typeof(Single), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "y", false, false, null, typeof(Single), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "is_dead", false, false, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "timestamp", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Single x { get { return _x.Value; } set { _x = value; } }
        private System.Nullable<Single> _x = null;
        public Single y { get { return _y.Value; } set { _y = value; } }
        private System.Nullable<Single> _y = null;
        public Boolean is_dead { get { return _is_dead.Value; } set { _is_dead = value; } }
        private System.Nullable<Boolean> _is_dead = null;
        public Int32 timestamp { get { return _timestamp.Value; } set { _timestamp = value; } }
        private System.Nullable<Int32> _timestamp = null;
    }
}
