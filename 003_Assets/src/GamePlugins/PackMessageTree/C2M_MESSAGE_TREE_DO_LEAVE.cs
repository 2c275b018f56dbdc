/*
 * Declares the request that carries the text a player leaves, as one string field numbered 1 named
 * content. Its PBBase descriptor is built on first use and reused afterwards.
 */
using PBBase;

namespace PackMessageTree
{
    public class C2M_MESSAGE_TREE_DO_LEAVE : IPBData
    {
        /// 玩家->后台
        /// 留下留言
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MESSAGE_TREE_DO_LEAVE);
                gs_PBMsgInfo.strMsgName = @"C2M_MESSAGE_TREE_DO_LEAVE";
                gs_PBMsgInfo.strPkgName = @"PackMessageTree";
                // Null is passed for the nested descriptor because a string field has no
                // sub-message, unlike the MessageTree fields.
                CPBFieldInfo a0 = new CPBFieldInfo(1, @"content", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(a0);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        private string _content;
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
    }
}
