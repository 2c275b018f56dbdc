/*
 * Describes a message that carries a nested Genes object and an integer max_capacity, and
 * registers both for PBBase in a CPBMessageInfo that is built once and cached. The nested field
 * passes Genes.GetPBMsgInfo() into its CPBFieldInfo, so building this description first builds or
 * fetches the one for Genes.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackGene
{
    public class M2C_GENE_GET_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Reference to the nested message. It is null until assigned, and the getter returns it
        /// without any check.
        /// </summary>
        private Genes _ch_gene;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_GENE_GET_INFO(){
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo != null)
                return gs_PBMsgInfo;
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96302);
            gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96702);
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GENE_GET_INFO);
            gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96740), false, false, Genes.GetPBMsgInfo(), typeof(Genes), 21, false, false));
            // Field numbers need not be consecutive: this message registers 1 and then 3, with no
            // field 2.
            gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96758), false, false, null, typeof(int), 12, false, false));
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
        public Genes ch_gene
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ch_gene;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ch_gene = value;
            }
        }
        /// <summary>
        /// Still a Nullable&lt;int&gt;, so reading max_capacity throws InvalidOperationException if
        /// it has not been set.
        /// </summary>
        private System.Nullable<int> _max_capacity;
        public int max_capacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _max_capacity.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _max_capacity = value;
            }
        }
    }
}
