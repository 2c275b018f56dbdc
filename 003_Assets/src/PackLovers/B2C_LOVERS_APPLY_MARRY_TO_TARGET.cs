/*
 * Delivers a marriage proposal to its target, with the proposer's role id and nickname. The fields
 * are declared after the descriptor, which uses the named PBMSG_DATATYPE codes instead of raw
 * numbers.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackLovers
{
    // 被求婚方收到的请求
    public class B2C_LOVERS_APPLY_MARRY_TO_TARGET : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "B2C_LOVERS_APPLY_MARRY_TO_TARGET";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVERS_APPLY_MARRY_TO_TARGET);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "req_cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// The getter calls .Value on a Nullable, so reading req_cid before it is set throws
        /// InvalidOperationException; read it only after a value has arrived.
        /// </summary>
        public Int32 req_cid { get { return _req_cid.Value; } set { _req_cid = value; } }
        private System.Nullable<Int32> _req_cid = null;
        public String nick { get { return _nick; } set { _nick = value; } }
        private String _nick = null;
    }
}
