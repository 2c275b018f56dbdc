using System;
using System.Collections.Generic;
using PBBase;

namespace PackBarrage
{
    // 发弹幕
    public class C2M_BARRAGE_MSG : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackBarrage";
                gs_PBMsgInfo.strMsgName = "C2M_BARRAGE_MSG";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BARRAGE_MSG);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "title", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "scene_sort_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public String title { get { return _title; } set { _title = value; } }
        private String _title = null;
        public Int32 scene_sort_id { get { return _scene_sort_id.Value; } set { _scene_sort_id = value; } }
        private System.Nullable<Int32> _scene_sort_id = null;
    }
}
