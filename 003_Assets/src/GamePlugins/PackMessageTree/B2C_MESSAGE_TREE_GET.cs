/*
 * Declares a reply message whose only field, number 1 named lists, holds a list of MessageTree
 * entries. The PBBase descriptor for it is built on the first GetPBMsgInfo call, cached, and
 * reused afterwards.
 */
using System.Collections.Generic;
using PBBase;

namespace PackMessageTree
{
    public class B2C_MESSAGE_TREE_GET : IPBData
    {
        /// 后台->玩家
        /// 返回留言板留言
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_MESSAGE_TREE_GET);
                gs_PBMsgInfo.strMsgName = @"B2C_MESSAGE_TREE_GET";
                gs_PBMsgInfo.strPkgName = @"PackMessageTree";
                // Unlike the single info field in the leave reply, both flags after the name are
                // true here, and the declared type is List<MessageTree>.
                CPBFieldInfo a0 = new CPBFieldInfo(1, @"lists", true, true, MessageTree.GetPBMsgInfo(), typeof(List<MessageTree>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(a0);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<MessageTree> _lists;
        public List<MessageTree> lists
        {
            get { return _lists; }
            set { _lists = value; }
        }
    }
}
