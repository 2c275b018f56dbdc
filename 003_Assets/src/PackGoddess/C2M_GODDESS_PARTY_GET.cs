/*
 * Describes a message with no fields for the PBBase layer. GetPBMsgInfo builds one CPBMessageInfo
 * on its first call, keeps it in the static gs_PBMsgInfo and returns that same object afterwards.
 */
namespace PackGoddess
{
    public class C2M_GODDESS_PARTY_GET : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public C2M_GODDESS_PARTY_GET() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (C2M_GODDESS_PARTY_GET.gs_PBMsgInfo == null)
            {
                C2M_GODDESS_PARTY_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_GODDESS_PARTY_GET.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                C2M_GODDESS_PARTY_GET.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102900);
                C2M_GODDESS_PARTY_GET.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_PARTY_GET);
                // No AddFldInfo call comes before this, so the description is closed with an empty
                // field list and instances carry no data of their own.
                C2M_GODDESS_PARTY_GET.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_GODDESS_PARTY_GET.gs_PBMsgInfo;
        }
    }
}
