/*
 * Carries a reply that holds a list of BWExchangeItem entries and a ref_time, and supplies its
 * PBBase descriptor through GetPBMsgInfo, which builds it once. Field 1 embeds the descriptor
 * returned by BWExchangeItem.GetPBMsgInfo, so building this descriptor also builds the item
 * descriptor if it does not exist yet. Field 2 uses the same name key as the ref_time field of
 * C2M_BW_EXCHANGE_GET_INFO.
 */
namespace PackBWExchange
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using global::JLSGUbWRWlHBPFk832;
    using global::PBBase;

    public class M2C_BW_EXCHANGE_GET_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<BWExchangeItem> _items;
        private int? _ref_time;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_BW_EXCHANGE_GET_INFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x84ee);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x85da);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BW_EXCHANGE_GET_INFO);
                // Of the fields here, only this list passes true for both flags and a non-null
                // nested descriptor, paired with the List<BWExchangeItem> type.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x4fd4), true, true, BWExchangeItem.GetPBMsgInfo(), typeof(List<BWExchangeItem>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0x85c6), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<BWExchangeItem> items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The constructor creates no list, so this returns null until one is assigned.
                return this._items;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._items = value;
            }
        }

        public int ref_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if ref_time was not set.
                return this._ref_time.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ref_time = new int?(value);
            }
        }
    }
}
