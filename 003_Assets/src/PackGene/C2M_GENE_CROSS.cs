/*
 * Describes a message with three fields: int ch_gene_id, int cross_id and string code, numbered 1
 * to 3. GetPBMsgInfo builds and caches the descriptor on the first call. Unlike ch_gene_id,
 * cross_id is exposed as int?, so callers can leave it unset and read null back. Reading
 * ch_gene_id while it is unset throws.
 */
namespace PackGene
{
    using System.Runtime.CompilerServices;
    using PBBase;

    public class C2M_GENE_CROSS : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _ch_gene_id;
        private int? _cross_id;
        private string _code;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_GENE_CROSS()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "CG.Pack";
                gs_PBMsgInfo.strMsgName = "C2M_GENE_CROSS";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GENE_CROSS);
                CPBFieldInfo set = new CPBFieldInfo(1, "ch_gene_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(set);
                // Fields 2 and 3 pass true as the fourth constructor argument, where field 1
                // passes false; this matches cross_id being exposed as a nullable property.
                set = new CPBFieldInfo(2, "cross_id", false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(set);
                set = new CPBFieldInfo(3, "code", false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(set);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int ch_gene_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._ch_gene_id.Value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._ch_gene_id = new int?(value);
        }

        /// <summary>
        /// The getter and setter pass the nullable straight through, so assigning null clears the
        /// value.
        /// </summary>
        public int? cross_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._cross_id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._cross_id = value;
        }

        public string code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._code;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._code = value;
        }
    }
}
