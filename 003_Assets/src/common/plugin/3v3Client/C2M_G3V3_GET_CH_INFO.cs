/*
 * Defines a message type with no data fields; its static descriptor records only the package name,
 * the message name and the type to instantiate.
 */
namespace PackG3v3
{
    using PBBase;
    using System.Runtime.CompilerServices;

    public class C2M_G3V3_GET_CH_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_G3V3_GET_CH_INFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built on the first call and then returned unchanged;
            // AddFldInfoFinished follows the header directly because no field descriptors are
            // added.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80086);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(80106);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_G3V3_GET_CH_INFO);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
