/*
 * Describes the response message that carries one optional int field, qiyue_id. GetPBMsgInfo
 * builds the descriptor on the first call, registers field number 1 and caches the result for
 * every later call.
 */
using System;
using ProtoBuf;

namespace PackPetRefresh
{
/// <summary>
/// \~chinese 签下某份契约的返回信息
/// </summary>
    public class M2C_CH_PET_JITAN_SIGN_QIYUE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// \~chinese 构造函数
        /// </summary>
        public M2C_CH_PET_JITAN_SIGN_QIYUE()
        {
        }
        /// <summary>
        /// Nullable&lt;int&gt; backing lets an unset qiyue_id be told apart from a value of 0.
        /// </summary>
        private System.Nullable<int> _qiyue_id;
        public int qiyue_id
        {
            get
            {
                // Throws InvalidOperationException if qiyue_id is read before it has been
                // assigned, since the Nullable then has no value.
                return _qiyue_id.Value;
            }
            set 
            {
                _qiyue_id = new System.Nullable<int>(value);
            }
        }

        /// <summary>
        /// 消息信息
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_JITAN_SIGN_QIYUE";
                gs_PBMsgInfo.strPkgName = "com.road.yishi2";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_JITAN_SIGN_QIYUE);

                {
                    // A single optional int32 field with no nested descriptor; it is not repeated,
                    // map or packed.
                    PBBase.CPBFieldInfo oFldInfo = new PBBase.CPBFieldInfo(
                        1, "qiyue_id",
                         /*bIsRepeated*/ false, /*bIsRequired*/ false, null, 
                        typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, /*bIsMap*/ false, /*bIsPacked*/ false);
                    gs_PBMsgInfo.AddFldInfo(oFldInfo);
                }

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
