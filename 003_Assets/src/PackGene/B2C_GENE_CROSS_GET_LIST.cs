/*
 * Describes a paged list message: field 1 is a repeated list of cross records, and fields 2 and 3
 * are ints named page_id and page_total_num. GetPBMsgInfo builds and caches the descriptor on the
 * first call, pulling in cross's descriptor for the list, then closes the field list with
 * AddFldInfoFinished. The int properties wrap nullable backing fields, so each one has a value
 * only after it has been set.
 */
namespace PackGene
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using PBBase;

    public class B2C_GENE_CROSS_GET_LIST : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<cross> _data;
        private int? _page_id;
        private int? _page_total_num;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_GENE_CROSS_GET_LIST()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call enters this block; later calls go straight to returning the
            // cached descriptor.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "CG.Pack";
                gs_PBMsgInfo.strMsgName = "B2C_GENE_CROSS_GET_LIST";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GENE_CROSS_GET_LIST);
                CPBFieldInfo info = new CPBFieldInfo(1, "data", true, true, cross.GetPBMsgInfo(), typeof(List<cross>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, "page_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Field numbers run 1, 2, 3 in the same order the fields are added.
                info = new CPBFieldInfo(3, "page_total_num", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<cross> data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._data;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._data = value;
        }

        public int page_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._page_id.Value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._page_id = new int?(value);
        }

        public int page_total_num
        {
            // Throws InvalidOperationException if read before any value is assigned, for example
            // on a freshly constructed instance.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._page_total_num.Value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._page_total_num = new int?(value);
        }
    }
}
