/*
 * Carries the list of activation-code batches together with a last_updated integer, as a
 * PBBase.IPBData message. Its static descriptor is built on the first GetPBMsgInfo call. The
 * descriptor declares field 2 as a nested ActivationCodeBatch message held in a List, so building
 * it also builds or fetches ActivationCodeBatch's descriptor.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PackActivationCode
{
    //返回激活码批次列表
    public class B2C_ACTIVATION_CODE_BATCH_GET : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// This stays unset until assigned, and the getter's .Value throws
        /// InvalidOperationException if it is read first.
        /// </summary>
        int? _last_updated = default(int?);
        /// <summary>
        /// This stays null until a list is assigned, because the constructor does not create one.
        /// </summary>
        System.Collections.Generic.List<ActivationCodeBatch> _activation_code_batchs = default(System.Collections.Generic.List<ActivationCodeBatch>);
        public B2C_ACTIVATION_CODE_BATCH_GET()
        {
        }

        //Msg info get method.
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15476);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15908);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ACTIVATION_CODE_BATCH_GET);
                // This uses the same field number and name lookup number as last_updated in
                // C2B_ACTIVATION_CODE_BATCH_GET.
                fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15880), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Field 2 is the only field here with its first two flags set, and it is typed as
                // a List of ActivationCodeBatch.
                fldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15970), true, true, ActivationCodeBatch.GetPBMsgInfo(), typeof(System.Collections.Generic.List<ActivationCodeBatch>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int last_updated {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _last_updated.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _last_updated = value;
            }
        }

        public System.Collections.Generic.List<ActivationCodeBatch> activation_code_batchs {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _activation_code_batchs;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _activation_code_batchs = value;
            }
        }
    }
}
