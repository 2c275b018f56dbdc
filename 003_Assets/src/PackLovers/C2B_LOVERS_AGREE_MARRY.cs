/*
 * Describes the C2B_LOVERS_AGREE_MARRY message as a single Int32 field, req_cid, with field number
 * 1. GetPBMsgInfo builds the field descriptor on its first call, caches it in a static field and
 * returns that same object afterwards.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackLovers
{
    // 同意求婚
    public class C2B_LOVERS_AGREE_MARRY : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "C2B_LOVERS_AGREE_MARRY";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_LOVERS_AGREE_MARRY);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "req_cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// The value sits in a Nullable&lt;Int32&gt;, so reading req_cid before it has been set
        /// throws InvalidOperationException from .Value.
        /// </summary>
        public Int32 req_cid { get { return _req_cid.Value; } set { _req_cid = value; } }
        private System.Nullable<Int32> _req_cid = null;
    }
}
