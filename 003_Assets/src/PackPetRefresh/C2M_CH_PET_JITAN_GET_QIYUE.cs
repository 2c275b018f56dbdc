/*
 * Describes a request message with no fields. Its only member, GetPBMsgInfo, lazily builds a
 * descriptor holding the name, the package and the type to create, and stores it in a static field
 * shared by all instances.
 */
using ProtoBuf;

namespace PackPetRefresh
{
/// <summary>
/// \~chinese 某个商店契约解锁信息查询请求
/// </summary>
    public class C2M_CH_PET_JITAN_GET_QIYUE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// \~chinese 构造函数
        /// </summary>
        public C2M_CH_PET_JITAN_GET_QIYUE()
        {
        }

        /// <summary>
        /// 消息信息
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The null check means the build runs once; every later call skips it and returns the
            // cached descriptor.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2M_CH_PET_JITAN_GET_QIYUE";
                gs_PBMsgInfo.strPkgName = "com.road.yishi2";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_JITAN_GET_QIYUE);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
