/*
 * Carries data about joining an activity item: the item id, a Hashtable of equips, an optional
 * join count and an optional is_lianjin flag. GetPBMsgInfo builds one shared descriptor on first
 * use, numbers these fields 2 through 5 for the PBBase layer, and then finalizes it.
 */
namespace PackOpeActivity
{
    using PBBase;
    using System.Collections;

    public class B2C_OPE_ACTIVITY_JOIN_ACTIVITY : IPBData
    {
        private int? _activity_item_id;
        private Hashtable _rand_rewarded_equips;
        /// <summary>
        /// join_times and is_lianjin stay nullable through their public properties, so callers can
        /// check HasValue instead of hitting an exception. activity_item_id throws
        /// InvalidOperationException when it is read unset.
        /// </summary>
        private int? _join_times;
        private bool? _is_lianjin;
        private static CPBMessageInfo gs_PBMsgInfo;

        public int activity_item_id
        {
            get { return  this._activity_item_id.Value;  }
            set { this._activity_item_id = new int?(value);  }
        }

        public Hashtable rand_rewarded_equips
        {
            get { return  this._rand_rewarded_equips;  }
            set { this._rand_rewarded_equips = value;  }
        }

        public int? join_times
        {
            get { return  this._join_times;  }
            set { this._join_times = value;  }
        }

        public bool? is_lianjin
        {
            get { return  this._is_lianjin;  }
            set { this._is_lianjin = value;  }
        }

        public B2C_OPE_ACTIVITY_JOIN_ACTIVITY()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_JOIN_ACTIVITY";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_JOIN_ACTIVITY);
                // Numbering starts at 2, and no descriptor is registered under field 1.
                CPBFieldInfo fld_info = new CPBFieldInfo(2, "activity_item_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fld_info);
                fld_info = new CPBFieldInfo(3, "rand_rewarded_equips", false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                gs_PBMsgInfo.AddFldInfo(fld_info);
                fld_info = new CPBFieldInfo(4, "join_times", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fld_info);
                // is_lianjin is the only field tagged PBDT_BOOL; the other three use PBDT_INT32.
                fld_info = new CPBFieldInfo(5, "is_lianjin", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo(fld_info);
                // Called once, after the last of the four fields has been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
