using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    // 竞技场pk详情(最新30条)
    public class ArenaPKLog : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "ArenaPKLog";
                gs_PBMsgInfo.tpCreateMsg = typeof(ArenaPKLog);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "fight_capacity", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (5, "passive_pk_cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (6, "passive_pk_rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (7, "passive_pk_nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (8, "passive_fight_capacity", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (9, "is_win", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (10, "is_uprank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (11, "created", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Int32 cid { get { return _cid.Value; } set { _cid = value; } }
        private System.Nullable<Int32> _cid = null;
        public Int32 rank { get { return _rank.Value; } set { _rank = value; } }
        private System.Nullable<Int32> _rank = null;
        public String nick { get { return _nick; } set { _nick = value; } }
        private String _nick = null;
        public Int32 fight_capacity { get { return _fight_capacity.Value; } set { _fight_capacity = value; } }
        private System.Nullable<Int32> _fight_capacity = null;
        public Int32 passive_pk_cid { get { return _passive_pk_cid.Value; } set { _passive_pk_cid = value; } }
        private System.Nullable<Int32> _passive_pk_cid = null;
        public Int32 passive_pk_rank { get { return _passive_pk_rank.Value; } set { _passive_pk_rank = value; } }
        private System.Nullable<Int32> _passive_pk_rank = null;
        public String passive_pk_nick { get { return _passive_pk_nick; } set { _passive_pk_nick = value; } }
        private String _passive_pk_nick = null;
        public Int32 passive_fight_capacity { get { return _passive_fight_capacity.Value; } set { _passive_fight_capacity = value; } }
        private System.Nullable<Int32> _passive_fight_capacity = null;
        public Int32 is_win { get { return _is_win.Value; } set { _is_win = value; } }
        private System.Nullable<Int32> _is_win = null;
        public Int32 is_uprank { get { return _is_uprank.Value; } set { _is_uprank = value; } }
        private System.Nullable<Int32> _is_uprank = null;
        public Int32 created { get { return _created.Value; } set { _created = value; } }
        private System.Nullable<Int32> _created = null;
    }
}
