/*
 * Describes a message that carries no fields. GetPBMsgInfo builds a CPBMessageInfo with the
 * message name RESPONSE_ADD_FRIEND, the package PackFriend and this class as the type to create,
 * and only builds it on the first call.
 */
using PBBase;
using System.ComponentModel.Design;

namespace PackFriend
{
    public class B2C_ADD_FRIEND_REQUEST : PBBase.IPBData
    {
        #region Method CPBMessageInfo GetPBMsgInfo()
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "RESPONSE_ADD_FRIEND";
                gs_PBMsgInfo.strPkgName = "PackFriend";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ADD_FRIEND_REQUEST);
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion
    }
}
