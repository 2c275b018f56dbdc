/*
 * Defines a message with no fields, so its descriptor holds only the package name, the message
 * name and the type to create; it is built on the first call and then reused.
 */
namespace PackTuJianNew
{
    using System.Runtime.CompilerServices;

    public class C2M_TUJIAN_NEW_MAIN : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_TUJIAN_NEW_MAIN()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(184386);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(184522);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TUJIAN_NEW_MAIN);
                // AddFldInfoFinished is still called even though no field was added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
