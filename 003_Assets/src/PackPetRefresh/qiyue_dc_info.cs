/*
 * Describes a message holding one required map field, ap_2_ap. GetPBMsgInfo builds and caches its
 * descriptor on the first call. M2C_CH_PET_JITAN_GET_QIYUE also calls it while building the
 * sort_2_fin field, so whichever of those two methods runs first creates this descriptor.
 */
using System.Collections;
using ProtoBuf;

namespace PackPetRefresh
{
/// <summary>
/// \~chinese 在某个商店里开启的契约
/// </summary>
    public class qiyue_dc_info : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// \~chinese 构造函数
        /// </summary>
        public qiyue_dc_info()
        {
        }
        /// <summary>
        /// An untyped Hashtable that reads as null until assigned; callers cast its keys and values
        /// themselves.
        /// </summary>
        private System.Collections.Hashtable _ap_2_ap;
        public System.Collections.Hashtable ap_2_ap
        {
            get
            {
                return _ap_2_ap;
            }
            set 
            {
                _ap_2_ap = value;
            }
        }

        /// <summary>
        /// 消息信息
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "qiyue_dc_info";
                gs_PBMsgInfo.strPkgName = "com.road.yishi2";
                gs_PBMsgInfo.tpCreateMsg = typeof(qiyue_dc_info);

                {
                    // Field 1 is a required map with data type PBDT_INT32 and no nested
                    // descriptor.
                    PBBase.CPBFieldInfo oFldInfo = new PBBase.CPBFieldInfo(
                        1, "ap_2_ap",
                         /*bIsRepeated*/ false, /*bIsRequired*/ true, null, 
                        typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /*bIsMap*/ true, /*bIsPacked*/ false);
                    gs_PBMsgInfo.AddFldInfo(oFldInfo);
                }

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
