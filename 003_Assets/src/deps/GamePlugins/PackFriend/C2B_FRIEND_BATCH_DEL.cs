/*
 * Describes a request with no fields, named REQUEST_FRIEND_BATCH_DEL in the PackFriend package.
 * GetPBMsgInfo builds that CPBMessageInfo on the first call and returns the cached instance
 * afterwards; the class itself carries no data.
 */
using PBBase;
using System.ComponentModel.Design;

namespace PackFriend
{
    public class C2B_FRIEND_BATCH_DEL : PBBase.IPBData
    {
        #region Method CPBMessageInfo GetPBMsgInfo()
        private static CPBMessageInfo gs_PBMsgInfo;
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "REQUEST_FRIEND_BATCH_DEL";
                gs_PBMsgInfo.strPkgName = "PackFriend";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FRIEND_BATCH_DEL);
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion
    }
}
