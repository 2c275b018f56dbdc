/*
 * Describes C2B_LOVERS_APPLY_MARRY as one string field, friend_unique_key, with field number 1.
 * GetPBMsgInfo fills in its descriptor once and reuses it on later calls.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackLovers
{
    // 向好友求婚
    public class C2B_LOVERS_APPLY_MARRY : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "C2B_LOVERS_APPLY_MARRY";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_LOVERS_APPLY_MARRY);
                // The type passed here is typeof(String) with the PBDT_STRING code; the int
                // messages in this package pass Int32 and PBDT_INT32 instead.
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "friend_unique_key", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// The backing field is a plain reference, so reading before a set returns null instead of
        /// throwing.
        /// </summary>
        public String friend_unique_key { get { return _friend_unique_key; } set { _friend_unique_key = value; } }
        private String _friend_unique_key = null;
    }
}
