/*
 * Holds the activation-code result sent back after a use request as a single-string PBBase.IPBData
 * message. Its descriptor is built on the first GetPBMsgInfo call and cached in a static field.
 */
using System.Runtime.CompilerServices;

namespace PackActivationCode
{
    //返回激活码使用结果
    public class B2C_ACTIVATION_CODE_USE : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// This is a plain string that stays null until set, so reading it while unset gives null
        /// rather than throwing.
        /// </summary>
        string _activation_code = default(string);
        public B2C_ACTIVATION_CODE_USE()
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
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15768);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ACTIVATION_CODE_USE);
                // This shares its field number and name lookup number with field 1 of
                // C2B_ACTIVATION_CODE_USE.
                fldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15734), false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public string activation_code {
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _activation_code;
            }
            [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _activation_code = value;
            }
        }
    }
}
