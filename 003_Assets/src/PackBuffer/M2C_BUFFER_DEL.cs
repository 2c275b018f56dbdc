/*
 * Carries a reply that holds a list of BufferDel entries, and supplies its PBBase descriptor
 * through GetPBMsgInfo. That method builds one static CPBMessageInfo on the first call and returns
 * it afterwards. Its package key differs from that of the PackBWExchange messages, while its
 * single list field is registered in the same shape as their items field.
 */
namespace PackBuffer
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using global::JLSGUbWRWlHBPFk832;
    using global::PBBase;

    public class M2C_BUFFER_DEL : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<BufferDel> _arr_buffer_del;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_BUFFER_DEL()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x83fa);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x84ae);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BUFFER_DEL);
                // Calling BufferDel.GetPBMsgInfo here means the element descriptor is obtained
                // before this field is added.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x84ce), true, true, BufferDel.GetPBMsgInfo(), typeof(List<BufferDel>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<BufferDel> arr_buffer_del
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null until a list is assigned, because the constructor creates none.
                return this._arr_buffer_del;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._arr_buffer_del = value;
            }
        }
    }
}
