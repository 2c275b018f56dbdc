/*
 * Holds a gene id and a bool flag as a two-field message and describes both fields for PBBase in a
 * CPBMessageInfo that is built once and then cached. The package key 96302 and field-1 name key
 * 96822 match C2M_GENE_CHONGZU, so field 1 is registered the same way in both messages, and field
 * 2 adds the bool.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;
namespace PackGene
{
    public class C2M_GENE_CHONGZU_CONFIRM : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _ch_gene_id;
        private System.Nullable<bool> _is_confirm;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_GENE_CHONGZU_CONFIRM(){
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Every call after the first returns here, so the fields below are added only once.
            if (gs_PBMsgInfo != null)
                return gs_PBMsgInfo;
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96302);
            gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(97004);
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GENE_CHONGZU_CONFIRM);
            gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(96822), false, false, null, typeof(int), 12, false, false));
            // Bool fields are registered with code 17, where int fields use 12.
            gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48498), false, false, null, typeof(bool), 17, false, false));
            gs_PBMsgInfo.AddFldInfoFinished();
            return gs_PBMsgInfo;
        }
        public int ch_gene_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ch_gene_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ch_gene_id = value;
            }
        }
        public bool is_confirm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading is_confirm before it is assigned throws InvalidOperationException, as
                // ch_gene_id does.
                return _is_confirm.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_confirm = value;
            }
        }
    }
}
