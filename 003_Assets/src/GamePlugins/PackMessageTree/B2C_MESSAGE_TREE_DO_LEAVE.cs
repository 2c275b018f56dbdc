/*
 * Declares a reply message that holds a single MessageTree in field 1, named info. It also builds,
 * on demand, the descriptor the PBBase layer uses to create and map instances of this class.
 */
using PBBase;

namespace PackMessageTree
{
    public class B2C_MESSAGE_TREE_DO_LEAVE : IPBData
    {
        /// 后台->玩家
        /// 返回留言板留言
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MESSAGE_TREE_DO_LEAVE);
                gs_PBMsgInfo.strMsgName = @"B2C_MESSAGE_TREE_DO_LEAVE";
                gs_PBMsgInfo.strPkgName = @"PackMessageTree";
                // MessageTree's own descriptor is fetched here, so building this descriptor also
                // builds and caches the nested one first.
                CPBFieldInfo a0 = new CPBFieldInfo(1, @"info", false, false, MessageTree.GetPBMsgInfo(), typeof(MessageTree), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(a0);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        private MessageTree _info;
        public MessageTree info
        {
            get { return _info; }
            set { _info = value; }
        }
    }
}
