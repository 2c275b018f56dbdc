/*
 * Request message carrying one last_updated integer when asking for the activation-code batch
 * list. GetPBMsgInfo builds its one-field descriptor on the first call and returns the cached
 * object afterwards.
 */
using System.Runtime.CompilerServices;

namespace PackActivationCode
{
    //激活码请求批次列表
    public class C2B_ACTIVATION_CODE_BATCH_GET : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// The getter throws InvalidOperationException when nothing has been assigned, so set this
        /// value before the message is read.
        /// </summary>
        int? _last_updated = default(int?);
        public C2B_ACTIVATION_CODE_BATCH_GET()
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
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15818);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_ACTIVATION_CODE_BATCH_GET);
                // This uses the same field number and name lookup number as last_updated in
                // B2C_ACTIVATION_CODE_BATCH_GET.
                fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15880), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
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
    }

}
