/*
 * Describes a message with no fields, named "C2B_WEDDING_GET_ORDERINFO" in package "PackWedding".
 * GetPBMsgInfo builds the descriptor once, finishing an empty field list, and returns the cached
 * instance on every later call.
 */
namespace PackWedding
{
    using System.Runtime.CompilerServices;
    using PBBase;

    public class C2B_WEDDING_GET_ORDERINFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_WEDDING_GET_ORDERINFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WEDDING_GET_ORDERINFO);
                gs_PBMsgInfo.strPkgName = "PackWedding";
                gs_PBMsgInfo.strMsgName = "C2B_WEDDING_GET_ORDERINFO";
            }
            return gs_PBMsgInfo;
        }
    }
}
