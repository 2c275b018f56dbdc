/*
 * Describes a message whose only field is a list of WeddingOrder items, registered as field 1
 * under the name "orders". GetPBMsgInfo builds the descriptor on its first call, stores it in the
 * static field and returns that same object afterwards. The orders property reads and writes the
 * backing list, which stays null until something assigns it.
 */
namespace PackWedding
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using PBBase;

    public class B2C_WEDDING_GET_ORDERINFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<WeddingOrder> _orders;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_WEDDING_GET_ORDERINFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // WeddingOrder.GetPBMsgInfo() runs before this field is registered, so the element
                // descriptor already exists when the list field points to it.
                CPBFieldInfo info = new CPBFieldInfo(1, "orders", true, true, WeddingOrder.GetPBMsgInfo(), typeof(List<WeddingOrder>), 0x15, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_GET_ORDERINFO);
                gs_PBMsgInfo.strPkgName = "PackWedding";
                gs_PBMsgInfo.strMsgName = "B2C_WEDDING_GET_ORDERINFO";
            }
            return gs_PBMsgInfo;
        }

        public List<WeddingOrder> orders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._orders;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._orders = value;
            }
        }
    }
}
