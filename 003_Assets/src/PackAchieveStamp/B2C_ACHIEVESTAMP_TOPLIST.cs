/*
 * Declares B2C_ACHIEVESTAMP_TOPLIST, which carries a list of PackToplist.ToplistMember and an int
 * next_up_time. The descriptor is built on the first GetPBMsgInfo call and reused afterwards.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackAchieveStamp
{
    public class B2C_ACHIEVESTAMP_TOPLIST : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackAchieveStamp";
                gs_PBMsgInfo.strMsgName = "B2C_ACHIEVESTAMP_TOPLIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ACHIEVESTAMP_TOPLIST);
                // The element descriptor comes from another package, PackToplist, so that type's
                // GetPBMsgInfo runs during this build.
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "toplist", true, true, PackToplist.ToplistMember.GetPBMsgInfo(), typeof(List<PackToplist.ToplistMember>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "next_up_time", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<PackToplist.ToplistMember> toplist { get { return _toplist; } set { _toplist = value; } }
        private List<PackToplist.ToplistMember> _toplist = null;
        /// <summary>
        /// Reading next_up_time before it is set throws InvalidOperationException; toplist just
        /// returns null.
        /// </summary>
        public Int32 next_up_time { get { return _next_up_time.Value; } set { _next_up_time = value; } }
        private System.Nullable<Int32> _next_up_time = null;
    }
}
