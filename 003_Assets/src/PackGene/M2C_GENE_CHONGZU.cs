/*
 * Has the same shape as C2M_GENE_CHONGZU: a one-field message with the integer ch_gene_id,
 * registered under the shared package key 96302 but with its own message key, 96968. GetPBMsgInfo
 * fills the static cache once and reuses it afterwards.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackGene
{
    public class M2C_GENE_CHONGZU : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _ch_gene_id;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_GENE_CHONGZU(){
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
                return gs_PBMsgInfo;
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96302);
            gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96968);
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GENE_CHONGZU);
            // Same field number, name key and int code as field 1 of the other gene messages.
            gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96822), false, false, null, typeof(int), 12, false, false));
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
        public int ch_gene_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading before assignment throws InvalidOperationException from
                // Nullable<int>.Value.
                return _ch_gene_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ch_gene_id = value;
            }
        }
    }
}
