/*
 * Defines a fieldless message in the PackShengcun package, described by a descriptor that
 * GetPBMsgInfo builds once and then reuses. It has no properties, so an instance only identifies
 * which message is meant.
 */
using PBBase;
namespace PackShengcun
{
    public class PKB2C_SHENGCUN_MATCH : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PKB2C_SHENGCUN_MATCH() {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo result;
            if (PKB2C_SHENGCUN_MATCH.gs_PBMsgInfo == null)
            {
                PKB2C_SHENGCUN_MATCH.gs_PBMsgInfo = new CPBMessageInfo();
                PKB2C_SHENGCUN_MATCH.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(162138);
                // The message name key; the package key matches the other PackShengcun messages.
                PKB2C_SHENGCUN_MATCH.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(162318);
                PKB2C_SHENGCUN_MATCH.gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_SHENGCUN_MATCH);
                // Finalizes the descriptor without adding any fields.
                PKB2C_SHENGCUN_MATCH.gs_PBMsgInfo.AddFldInfoFinished();
            }
            result = PKB2C_SHENGCUN_MATCH.gs_PBMsgInfo;
            return result;
        }
    }
}
