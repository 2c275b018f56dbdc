/*
 * Describes a request message that carries no fields. GetPBMsgInfo builds its descriptor only on
 * the first call, filling in the message name, the package name and the type to create, and caches
 * it in gs_PBMsgInfo so that every later call returns that same object.
 */
using ProtoBuf;

namespace PackPetRefresh
{
/// <summary>
/// \~chinese 客户端问服务器要钻七刷新碎片信息的请求
/// </summary>
    public class C2B_CH_PET_REFRESH_GET_GOLD_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// \~chinese 构造函数
        /// </summary>
        public C2B_CH_PET_REFRESH_GET_GOLD_INFO()
        {
        }

        /// <summary>
        /// 消息信息
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2B_CH_PET_REFRESH_GET_GOLD_INFO";
                gs_PBMsgInfo.strPkgName = "com.road.yishi2";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CH_PET_REFRESH_GET_GOLD_INFO);

                // Called even though no field was added, so this empty descriptor follows the same
                // build steps as the descriptors that do declare fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
