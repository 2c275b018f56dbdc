/*
 * Describes a request message with a single int field, page_id, numbered 1. GetPBMsgInfo creates
 * and caches the descriptor on the first call. The property stores the value in a nullable backing
 * field.
 */
namespace PackGene
{
    using PBBase;
    using System.Runtime.CompilerServices;

    public class C2B_GENE_CROSS_GET_LIST : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _page_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_GENE_CROSS_GET_LIST()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "CG.Pack";
                gs_PBMsgInfo.strMsgName = "C2B_GENE_CROSS_GET_LIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GENE_CROSS_GET_LIST);
                CPBFieldInfo fld = new CPBFieldInfo(1, "page_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fld);
                // Called after the only AddFldInfo so the descriptor is finalized before it is
                // returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int page_id
        {
            // Reading page_id on an instance where it was never set throws
            // InvalidOperationException.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._page_id.Value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._page_id = new int?(value);
        }
    }
}
