/*
 * Carries a list of FullServActTimes entries plus an int last_updated, and exposes a cached
 * CPBMessageInfo that tells the PBBase layer how to map them. Field 1 is described as a
 * message-typed list whose element layout comes from FullServActTimes.GetPBMsgInfo, so the nested
 * descriptor is built while this one is being built.
 */
namespace PackOpeActivity
{
    using System.Collections.Generic;

    public class B2C_OPE_ACTIVITY_FULLSERV : PBBase.IPBData
    {
        private List<FullServActTimes> _arr_fullserv_act_times;
        private int? _last_updated;
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public List<FullServActTimes> arr_fullserv_act_times
        {
            get { return  this._arr_fullserv_act_times;  }
            set { this._arr_fullserv_act_times = value;  }
        }

        /// <summary>
        /// Reading this before it is assigned throws InvalidOperationException, since the getter
        /// takes .Value of an empty int?.
        /// </summary>
        public int last_updated
        {
            get { return  this._last_updated.Value;  }
            set { this._last_updated = new int?(value);  }
        }

        public B2C_OPE_ACTIVITY_FULLSERV()
        {
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_FULLSERV";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_FULLSERV);
                // Calling FullServActTimes.GetPBMsgInfo here builds or fetches the element
                // descriptor before the list field is registered.
                PBBase.CPBFieldInfo fld_info = new PBBase.CPBFieldInfo(1, "arr_fullserv_act_times", true, true, FullServActTimes.GetPBMsgInfo(), typeof(List<FullServActTimes>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fld_info);
                fld_info = new PBBase.CPBFieldInfo(2, "last_updated", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fld_info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
