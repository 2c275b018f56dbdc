using System;
using System.Collections.Generic;
using PBBase;

namespace PackShenYuWar
{
    // 圣域战基础信息: 霸主
    public class PKM2C_SHENYUWAR_BASE_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackShenYuWar";
                gs_PBMsgInfo.strMsgName = "PKM2C_SHENYUWAR_BASE_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_SHENYUWAR_BASE_INFO);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "unique_keys", true, true, null, typeof(List<String>), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "left_bazhu_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "next_bazhu_timestamp", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<String> unique_keys { get { return _unique_keys; } set { _unique_keys = value; } }
        private List<String> _unique_keys = null;
        public Int32 left_bazhu_num { get { return _left_bazhu_num.Value; } set { _left_bazhu_num = value; } }
        private System.Nullable<Int32> _left_bazhu_num = null;
        public Int32 next_bazhu_timestamp { get { return _next_bazhu_timestamp.Value; } set { _next_bazhu_timestamp = value; } }
        private System.Nullable<Int32> _next_bazhu_timestamp = null;
    }
}
