/*
 * Declares the C2B_ACHIEVESTAMP_GET_REWARD request, which has a single int achieve_id.
 * GetPBMsgInfo creates its descriptor once and returns the cached one afterwards.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackAchieveStamp
{
    // 领成就奖励
    public class C2B_ACHIEVESTAMP_GET_REWARD : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackAchieveStamp";
                gs_PBMsgInfo.strMsgName = "C2B_ACHIEVESTAMP_GET_REWARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ACHIEVESTAMP_GET_REWARD);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "achieve_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// The getter takes .Value, so reading achieve_id before it is assigned throws
        /// InvalidOperationException.
        /// </summary>
        public Int32 achieve_id { get { return _achieve_id.Value; } set { _achieve_id = value; } }
        private System.Nullable<Int32> _achieve_id = null;
    }
}
