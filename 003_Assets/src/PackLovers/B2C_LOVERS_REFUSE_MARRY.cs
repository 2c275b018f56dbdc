/*
 * Reports a refused marriage proposal. It carries the refusing player's role id and nickname as
 * fields 1 and 2, laid out the same way as the proposal sent to the target.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackLovers
{
    public class B2C_LOVERS_REFUSE_MARRY : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "B2C_LOVERS_REFUSE_MARRY";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVERS_REFUSE_MARRY);
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "refuse_cid", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "refuse_nick", false, false, null, typeof(String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// As with req_cid, the getter calls .Value, so reading refuse_cid while it is unset throws
        /// InvalidOperationException.
        /// </summary>
        public Int32 refuse_cid { get { return _refuse_cid.Value; } set { _refuse_cid = value; } }
        private System.Nullable<Int32> _refuse_cid = null;
        public String refuse_nick { get { return _refuse_nick; } set { _refuse_nick = value; } }
        /// <summary>
        /// Starts null and stays null until a nickname is assigned.
        /// </summary>
        private String _refuse_nick = null;
    }
}
