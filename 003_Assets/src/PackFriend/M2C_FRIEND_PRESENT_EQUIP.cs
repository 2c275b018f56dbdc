/*
 * Signals that an item gift succeeded. It declares no fields, so GetPBMsgInfo sets only the
 * package, message name and type, then calls AddFldInfoFinished without adding any field entries.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackFriend
{
    // 赠送物品成功
    public class M2C_FRIEND_PRESENT_EQUIP : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackFriend";
                gs_PBMsgInfo.strMsgName = "M2C_FRIEND_PRESENT_EQUIP";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FRIEND_PRESENT_EQUIP);
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
    }
}
