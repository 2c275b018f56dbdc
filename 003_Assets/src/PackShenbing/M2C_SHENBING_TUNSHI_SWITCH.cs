/*
 * Mirrors C2M_SHENBING_TUNSHI_SWITCH for the other direction: a single bool field, ts_close, under
 * the same package name key. Only the message name key and the class type differ. The static
 * descriptor is created lazily by GetPBMsgInfo and reused afterwards. The property wraps its value
 * in a nullable bool that holds no value until it is set.
 */
using PBBase;
namespace PackShenbing
{
    public class M2C_SHENBING_TUNSHI_SWITCH : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Holds no value until the setter runs, so a fresh instance has no ts_close value at all,
        /// not even false.
        /// </summary>
        private bool? _ts_close;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_SHENBING_TUNSHI_SWITCH() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo result;
            // The static descriptor is built on first use only. Every later call returns the same
            // object.
            if (M2C_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo == null)
            {
                M2C_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo = new CPBMessageInfo();
                M2C_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(160318);
                M2C_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(162082);
                M2C_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SHENBING_TUNSHI_SWITCH);
                // Registers one bool field at index 1 with no nested descriptor. The arguments
                // match the ts_close field of the client-to-server switch message.
                CPBFieldInfo cpBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(160460), false, false, null, typeof(bool), 17, false, false);
                M2C_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo.AddFldInfo(cpBFieldInfo);
                M2C_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo.AddFldInfoFinished();
            }
            result = M2C_SHENBING_TUNSHI_SWITCH.gs_PBMsgInfo;
            return result;
        }

        public bool ts_close {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Throws InvalidOperationException if ts_close was never assigned.
                return this._ts_close.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Any assignment, false included, makes the value present.
                this._ts_close = new bool?(value);
            }
        }
    }
}
