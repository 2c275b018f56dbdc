/*
 * Defines a message carrying a single int, status, and its lazily built descriptor. GetPBMsgInfo
 * creates the descriptor once and caches it in a static field. It registers the int at index 1,
 * then returns the same instance on every later call. The status property stores its value in a
 * nullable int and unwraps it when read, so it has no default value.
 */
using PBBase;
namespace PackShengcun
{
    public class PKB2C_SHENGCUN_GET_STATUS : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null until assigned. A received message without this field, or a fresh instance, has no
        /// status.
        /// </summary>
        private int? _status;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PKB2C_SHENGCUN_GET_STATUS() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo result;
            if (PKB2C_SHENGCUN_GET_STATUS.gs_PBMsgInfo == null)
            {
                PKB2C_SHENGCUN_GET_STATUS.gs_PBMsgInfo = new CPBMessageInfo();
                PKB2C_SHENGCUN_GET_STATUS.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(162138);
                PKB2C_SHENGCUN_GET_STATUS.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(162220);
                PKB2C_SHENGCUN_GET_STATUS.gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_SHENGCUN_GET_STATUS);
                // Declared as int, with the same trailing arguments that camp_info uses for its
                // int fields.
                CPBFieldInfo cpBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16704), false, false, null, typeof(int), 12, false, false);
                PKB2C_SHENGCUN_GET_STATUS.gs_PBMsgInfo.AddFldInfo(cpBFieldInfo);
                PKB2C_SHENGCUN_GET_STATUS.gs_PBMsgInfo.AddFldInfoFinished();
            }
            result = PKB2C_SHENGCUN_GET_STATUS.gs_PBMsgInfo;
            return result;
        }

        public int status {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Throws InvalidOperationException when status was never set. It does not fall
                // back to zero.
                return this._status.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Setting 0 still counts as a present value, which is different from never setting
                // it.
                this._status = new int?(value);
            }
        }
    }
}
