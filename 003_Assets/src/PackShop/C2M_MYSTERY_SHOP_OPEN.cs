/*
 * Declares C2M_MYSTERY_SHOP_OPEN with one int field, node, as field 1, registered with the
 * seven-argument CPBFieldInfo constructor. node is a plain int, so it reads as 0 until it is set.
 */
namespace PackShop
{
    using PBBase;

    /// <summary>
    /// 神秘商店: 打开 (触发的节点)
    /// </summary>
    public class C2M_MYSTERY_SHOP_OPEN : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// A plain int instead of a Nullable, so reading it never throws.
        /// </summary>
        private int _node;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShop";
                gs_PBMsgInfo.strMsgName = "C2M_MYSTERY_SHOP_OPEN";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MYSTERY_SHOP_OPEN);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "node", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int node
        {
            get { return _node; }
            set { _node = value; }
        }
    }
}
