/*
 * Describes a message with two repeated fields: a list of cross records and a list of ints.
 * GetPBMsgInfo builds the shared descriptor on first use. For field 1 it first gets cross's own
 * descriptor so the nested records can be described. The properties only store and return the list
 * references.
 */
namespace PackGene
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using PBBase;

    public class B2C_GENE_CROSS_GET_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<cross> _my_data;
        private List<int> _cross_days;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_GENE_CROSS_GET_INFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "CG.Pack";
                gs_PBMsgInfo.strMsgName = "B2C_GENE_CROSS_GET_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GENE_CROSS_GET_INFO);
                // cross.GetPBMsgInfo() runs here, so cross's descriptor exists before this one is
                // finished; field 2 passes null here instead because its elements are plain ints.
                CPBFieldInfo set = new CPBFieldInfo(1, "my_data", true, true, cross.GetPBMsgInfo(), typeof(List<cross>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(set);
                set = new CPBFieldInfo(2, "cross_days", true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(set);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Returns the stored reference itself, and stays null until a list is assigned.
        /// </summary>
        public List<cross> my_data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._my_data;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._my_data = value;
        }

        public List<int> cross_days
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this._cross_days;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => 
                this._cross_days = value;
        }
    }
}
