/*
 * Describes a message carrying a list of WeddingOrder entries as field 1, named "order_updates",
 * in the same shape as the order-info reply. GetPBMsgInfo builds and caches the descriptor on its
 * first call, registering the one list field before AddFldInfoFinished and setting the type and
 * names after it.
 */
namespace PackWedding
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using PBBase;

    public class B2C_WEDDING_ORDER_UPDATE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Holds the list exactly as assigned; it is null on a new instance.
        /// </summary>
        private List<WeddingOrder> _order_updates;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_WEDDING_ORDER_UPDATE()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // Calling WeddingOrder.GetPBMsgInfo() here builds the element descriptor, or
                // reuses the cached one, so both list messages share one WeddingOrder descriptor.
                CPBFieldInfo info = new CPBFieldInfo(1, "order_updates", true, true, WeddingOrder.GetPBMsgInfo(), typeof(List<WeddingOrder>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_ORDER_UPDATE);
                gs_PBMsgInfo.strPkgName = "PackWedding";
                gs_PBMsgInfo.strMsgName = "B2C_WEDDING_ORDER_UPDATE";
            }
            return gs_PBMsgInfo;
        }

        public List<WeddingOrder> order_updates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._order_updates;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._order_updates = value;
            }
        }
    }
}
