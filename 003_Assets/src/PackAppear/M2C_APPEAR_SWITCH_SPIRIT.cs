/*
 * Describes a PBAppear message with no fields. GetPBMsgInfo lazily builds one shared
 * CPBMessageInfo that holds only the package name, the message name and the class type.
 */
namespace PackAppear
{
    public class M2C_APPEAR_SWITCH_SPIRIT : global::PBBase.IPBData
    {

        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_APPEAR_SWITCH_SPIRIT()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The first call builds the descriptor, and every later call returns that same cached
            // object. AddFldInfoFinished runs with no AddFldInfo before it, because this message
            // declares no fields.
            if ((gs_PBMsgInfo == null))
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PBAppear";
                gs_PBMsgInfo.strMsgName = "M2C_APPEAR_SWITCH_SPIRIT";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_APPEAR_SWITCH_SPIRIT);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


    }
}
