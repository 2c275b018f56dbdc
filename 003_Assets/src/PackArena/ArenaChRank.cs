using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    // 竞技场角色排名
    public class ArenaChRank : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "ArenaChRank";
                gs_PBMsgInfo.tpCreateMsg = typeof(ArenaChRank);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "old_rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (5, "level", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (6, "prof", false, false, null, typeof(Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (7, "fight_capacity", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 cid { get { return _cid.Value; } set { _cid = value; } }
        private System.Nullable<Int32> _cid = null;
        public String nick { get { return _nick; } set { _nick = value; } }
        private String _nick = null;
        public Int32 rank { get { return _rank.Value; } set { _rank = value; } }
        private System.Nullable<Int32> _rank = null;
        public Int32 old_rank { get { return _old_rank.Value; } set { _old_rank = value; } }
        private System.Nullable<Int32> _old_rank = null;
        public Int32 level { get { return _level.Value; } set { _level = value; } }
        private System.Nullable<Int32> _level = null;
        public Byte prof { get { return _prof.Value; } set { _prof = value; } }
        private System.Nullable<Byte> _prof = null;
        public Int32 fight_capacity { get { return _fight_capacity.Value; } set { _fight_capacity = value; } }
        private System.Nullable<Int32> _fight_capacity = null;
    }
}
