/*
 * Defines a message with no fields, together with its descriptor. The descriptor is built once, on
 * the first GetPBMsgInfo call, and cached in a static field for every later call. Instances carry
 * no data, so only the type and the package and message name keys in the descriptor set this
 * message apart from others.
 */
using PBBase;
namespace PackShengcun
{
    public class C2PKB_SHENGCUN_GET_STATUS : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2PKB_SHENGCUN_GET_STATUS() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo result;
            if (C2PKB_SHENGCUN_GET_STATUS.gs_PBMsgInfo == null)
            {
                C2PKB_SHENGCUN_GET_STATUS.gs_PBMsgInfo = new CPBMessageInfo();
                C2PKB_SHENGCUN_GET_STATUS.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(162138);
                C2PKB_SHENGCUN_GET_STATUS.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(162166);
                C2PKB_SHENGCUN_GET_STATUS.gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_SHENGCUN_GET_STATUS);
                // No AddFldInfo call comes before this, so the descriptor ends with an empty field
                // list.
                C2PKB_SHENGCUN_GET_STATUS.gs_PBMsgInfo.AddFldInfoFinished();
            }
            result = C2PKB_SHENGCUN_GET_STATUS.gs_PBMsgInfo;
            return result;
        }
    }
}
