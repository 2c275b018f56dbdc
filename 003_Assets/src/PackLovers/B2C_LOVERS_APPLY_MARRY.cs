/*
 * Confirms that a marriage proposal was sent. It has no fields, so GetPBMsgInfo registers only the
 * package, message name and type, then finishes the descriptor with no field entries.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackLovers
{
    // 求婚已发出
    public class B2C_LOVERS_APPLY_MARRY : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "B2C_LOVERS_APPLY_MARRY";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVERS_APPLY_MARRY);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
}
