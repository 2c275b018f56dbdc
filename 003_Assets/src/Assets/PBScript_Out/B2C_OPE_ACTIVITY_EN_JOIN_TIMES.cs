/*
 * Holds a Hashtable field and an int last_updated value, and describes both to the PBBase layer
 * through one shared CPBMessageInfo that is built on first use. The descriptor maps field 1 to
 * act_itemid2join_times and field 2 to last_updated, and tags both as INT32.
 */
namespace PackOpeActivity
{
    using PBBase;
    using System.Collections;

    public class B2C_OPE_ACTIVITY_EN_JOIN_TIMES : IPBData
    {
        private Hashtable _act_itemid2join_times;
        /// <summary>
        /// Nullable so an unset value can be told apart; the getter reads .Value, which throws
        /// InvalidOperationException if nothing was assigned.
        /// </summary>
        private int? _last_updated;
        private static CPBMessageInfo gs_PBMsgInfo;

        public Hashtable act_itemid2join_times
        {
            get { return  this._act_itemid2join_times;  }
            set { this._act_itemid2join_times = value;  }
        }

        public int last_updated
        {
            get { return  this._last_updated.Value;  }
            set { this._last_updated = new int?(value);  }
        }

        public B2C_OPE_ACTIVITY_EN_JOIN_TIMES()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Built only on the first call; every later call returns the same cached descriptor.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_EN_JOIN_TIMES";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_EN_JOIN_TIMES);
                CPBFieldInfo fld_info = new CPBFieldInfo(1, "act_itemid2join_times", false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                gs_PBMsgInfo.AddFldInfo(fld_info);
                fld_info = new CPBFieldInfo(2, "last_updated", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fld_info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
