using System;
using System.Collections.Generic;
using PBBase;

namespace PackArena
{
    public class M2C_ARENA_PK_FINISH : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackArena";
                gs_PBMsgInfo.strMsgName = "M2C_ARENA_PK_FINISH";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_ARENA_PK_FINISH);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "is_win", false, false, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "is_uprank", false, false, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "is_need_pk", false, false, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (4, "passive_pk_cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (5, "passive_pk_nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (6, "reward_silver", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (7, "reward_exp", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (8, "reward_gold", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (9, "old_top_rank", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (10, "reward_equip_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (11, "reward_equip_num", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public Boolean is_win { get { return _is_win.Value; } set { _is_win = value; } }
        private System.Nullable<Boolean> _is_win = null;
        public Boolean is_uprank { get { return _is_uprank.Value; } set { _is_uprank = value; } }
        private System.Nullable<Boolean> _is_uprank = null;
        public Boolean is_need_pk { get { return _is_need_pk.Value; } set { _is_need_pk = value; } }
        private System.Nullable<Boolean> _is_need_pk = null;
        public Int32 passive_pk_cid { get { return _passive_pk_cid.Value; } set { _passive_pk_cid = value; } }
        private System.Nullable<Int32> _passive_pk_cid = null;
        public String passive_pk_nick { get { return _passive_pk_nick; } set { _passive_pk_nick = value; } }
        private String _passive_pk_nick = null;
        public Int32 reward_silver { get { return _reward_silver.Value; } set { _reward_silver = value; } }
        private System.Nullable<Int32> _reward_silver = null;
        public Int32 reward_exp { get { return _reward_exp.Value; } set { _reward_exp = value; } }
        private System.Nullable<Int32> _reward_exp = null;
        public System.Nullable<Int32> reward_gold { get { return _reward_gold; } set { _reward_gold = value; } }
        private System.Nullable<Int32> _reward_gold = null;
        public System.Nullable<Int32> old_top_rank { get { return _old_top_rank; } set { _old_top_rank = value; } }
        private System.Nullable<Int32> _old_top_rank = null;
        public Int32 reward_equip_id { get { return _reward_equip_id.Value; } set { _reward_equip_id = value; } }
        private System.Nullable<Int32> _reward_equip_id = null;
        public Int32 reward_equip_num { get { return _reward_equip_num.Value; } set { _reward_equip_num = value; } }
        private System.Nullable<Int32> _reward_equip_num = null;
    }
}
