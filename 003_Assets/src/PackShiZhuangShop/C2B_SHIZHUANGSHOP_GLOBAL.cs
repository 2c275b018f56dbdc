/*
 * Declares C2B_SHIZHUANGSHOP_GLOBAL as a message with no fields. GetPBMsgInfo only records its
 * names and type before it closes the descriptor.
 */
namespace PackShiZhuangShop
{
    using PBBase;

    /// <summary>
    /// 时装商店: 取全服的上架信息
    /// </summary>
    public class C2B_SHIZHUANGSHOP_GLOBAL : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShiZhuangShop";
                gs_PBMsgInfo.strMsgName = "C2B_SHIZHUANGSHOP_GLOBAL";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SHIZHUANGSHOP_GLOBAL);
                // The field list is closed immediately, with no AddFldInfo calls before it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
