/*
 * Builds one shared message descriptor with no field entries on the first request, then returns
 * that same instance on every later call.
 */
using PBBase;

namespace PackMessageTree
{
    public class C2B_MESSAGE_TREE_GET : IPBData
    {
        /// 玩家->后台
        /// 获取留言板留言
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MESSAGE_TREE_GET);
                gs_PBMsgInfo.strMsgName = @"C2B_MESSAGE_TREE_GET";
                gs_PBMsgInfo.strPkgName = @"PackMessageTree";
                // Runs after the type, name and package are set, with no field info added before
                // it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
    }
}
