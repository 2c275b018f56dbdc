/*
 * Declares a second message with no fields, built the same way. The first GetPBMsgInfo call
 * creates the metadata and stores it in a static field. Later calls return that same object, so
 * the setup runs only once.
 */
namespace PackTarget
{
    using System.Runtime.CompilerServices;

    public class C2M_TARGET_UPGRADE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_TARGET_UPGRADE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173264);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(173466);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TARGET_UPGRADE);
                // AddFldInfoFinished is called with no field added. Only the message-name key
                // (173466) separates this message from the other empty one.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
