/*
 * Carries the data for joining an activity: the activity id, the activity item id and an optional
 * join count. GetPBMsgInfo builds a single descriptor on its first call, registers fields 1 to 3
 * in order and finalizes it. Every later call returns that cached instance.
 */
namespace PackOpeActivity
{
    using PBBase;

    public class C2B_OPE_ACTIVITY_JOIN_ACTIVITY : IPBData
    {
        /// <summary>
        /// Backed by int? so unset values can be detected. activity_id and activity_item_id read
        /// .Value and throw InvalidOperationException if never set, while join_times passes the
        /// nullable through.
        /// </summary>
        private int? _activity_id;
        private int? _activity_item_id;
        private int? _join_times;
        private static CPBMessageInfo gs_PBMsgInfo;

        public int activity_id
        {
            get { return  this._activity_id.Value;  }
            set { this._activity_id = new int?(value);  }
        }

        public int activity_item_id
        {
            get { return  this._activity_item_id.Value;  }
            set { this._activity_item_id = new int?(value);  }
        }

        public int? join_times
        {
            get { return  this._join_times;  }
            set { this._join_times = value;  }
        }

        public C2B_OPE_ACTIVITY_JOIN_ACTIVITY()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                gs_PBMsgInfo.strMsgName = "C2B_OPE_ACTIVITY_JOIN_ACTIVITY";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPE_ACTIVITY_JOIN_ACTIVITY);
                CPBFieldInfo fld_info = new CPBFieldInfo(1, "activity_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fld_info);
                fld_info = new CPBFieldInfo(2, "activity_item_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fld_info);
                // join_times is registered like the other two INT32 fields except for its fourth
                // argument, which is true here and false for fields 1 and 2.
                fld_info = new CPBFieldInfo(3, "join_times", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fld_info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
