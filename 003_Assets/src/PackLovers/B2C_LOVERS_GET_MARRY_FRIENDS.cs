/*
 * Lists the friends who can be married, as PackFriend.FriendsData entries in field 1. Building
 * this descriptor builds the FriendsData one first.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackLovers
{
    // 可结婚的好友
    public class B2C_LOVERS_GET_MARRY_FRIENDS : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackLovers";
                gs_PBMsgInfo.strMsgName = "B2C_LOVERS_GET_MARRY_FRIENDS";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_LOVERS_GET_MARRY_FRIENDS);
                // The third argument is true here, as it is for every List field in these
                // descriptors.
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "lovers_list", true, true, PackFriend.FriendsData.GetPBMsgInfo(), typeof(List<PackFriend.FriendsData>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        public List<PackFriend.FriendsData> lovers_list { get { return _lovers_list; } set { _lovers_list = value; } }
        /// <summary>
        /// Starts null, not empty, so iterating before a list is assigned throws
        /// NullReferenceException; check for null first.
        /// </summary>
        private List<PackFriend.FriendsData> _lovers_list = null;
    }
}
