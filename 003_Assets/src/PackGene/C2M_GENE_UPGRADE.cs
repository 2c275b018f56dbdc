/*
 * Describes a message that holds one gene id and a list of integers, eated_genes, and registers
 * both for PBBase in a static CPBMessageInfo built on the first GetPBMsgInfo call. The list field
 * is registered with true for both flags that follow its name, unlike the scalar field. Its
 * declared type is List<int>, while its element code stays 12, the same as for a plain int.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackGene
{
    public class C2M_GENE_UPGRADE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _ch_gene_id;
        /// <summary>
        /// Stays null until a list is assigned. The getter returns this same reference, so a caller
        /// that adds items changes the message's own list.
        /// </summary>
        private System.Collections.Generic.List<int> _eated_genes;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_GENE_UPGRADE(){
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
                return gs_PBMsgInfo;
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96302);
            gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96786);
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GENE_UPGRADE);
            gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96822), false, false, null, typeof(int), 12, false, false));
            gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96846), true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false));
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
        public int ch_gene_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when no id has been set.
                return _ch_gene_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ch_gene_id = value;
            }
        }
        public System.Collections.Generic.List<int> eated_genes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _eated_genes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _eated_genes = value;
            }
        }
    }
}
