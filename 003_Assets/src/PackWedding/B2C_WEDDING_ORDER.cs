/*
 * Describes a message with no fields, named "B2C_WEDDING_ORDER" in package "PackWedding".
 * GetPBMsgInfo creates the descriptor once and calls AddFldInfoFinished with nothing added. It
 * then records the type and names, and later calls return the cached object.
 */
namespace PackWedding
{
    using System.Runtime.CompilerServices;
    using PBBase;

    public class B2C_WEDDING_ORDER : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_WEDDING_ORDER()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_ORDER);
                gs_PBMsgInfo.strPkgName = "PackWedding";
                gs_PBMsgInfo.strMsgName = "B2C_WEDDING_ORDER";
            }
            return gs_PBMsgInfo;
        }
    }
}
