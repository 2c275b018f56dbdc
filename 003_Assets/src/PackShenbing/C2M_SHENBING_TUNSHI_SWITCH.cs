/*
 * Defines a message type with one bool field, ts_close, plus a descriptor that tells the PBBase
 * layer how the message is laid out. GetPBMsgInfo builds that descriptor on its first call, keeps
 * it in a static field, and returns the same instance on every later call. The property keeps its
 * value in a nullable bool, which stays null until the setter runs.
 */
using PBBase;
namespace PackShenbing
{
    public class C2M_SHENBING_TUNSHI_SWITCH : IPBData
    {
        /// <summary>
        /// Shared by every instance of this class; null until the first GetPBMsgInfo call builds
        /// it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        private bool? _ts_close;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_SHENBING_TUNSHI_SWITCH() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo result;
            if (C2M_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo == null)
            {
                C2M_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo = new CPBMessageInfo();
                C2M_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(160318);
                C2M_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(162026);
                C2M_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENBING_TUNSHI_SWITCH);
                // The only field gets index 1 and is declared as bool. It uses the same name key
                // and arguments as the ts_close field of M2C_SHENBING_TUNSHI_SWITCH.
                CPBFieldInfo cpBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(160460), false, false, null, typeof(bool), 17, false, false);
                C2M_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo.AddFldInfo(cpBFieldInfo);
                // Closes the field list. Later calls find gs_PBMsgInfo set, skip this block and
                // return the instance built here.
                C2M_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo.AddFldInfoFinished();
            }
            result = C2M_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo;
            return result;
        }

        public bool ts_close {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Reading this before any assignment throws InvalidOperationException, because the
                // nullable has no value yet.
                return this._ts_close.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this._ts_close = new bool?(value);
            }
        }
    }
}
