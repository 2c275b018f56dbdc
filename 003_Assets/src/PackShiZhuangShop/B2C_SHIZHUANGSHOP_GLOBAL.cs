/*
 * Describes B2C_SHIZHUANGSHOP_GLOBAL with two ints and a repeated int list. It uses the
 * seven-argument CPBFieldInfo constructor, and its ints are backed by plain fields rather than
 * Nullables. Because of that, nextItemId and nextSec read as 0 when they are unset instead of
 * throwing. The list is null until it is assigned.
 */
using System.Collections.Generic;

namespace PackShiZhuangShop
{
    using PBBase;

    /// <summary>
    /// 时装商店: 上架的物品, 下一个物品和它的上架时间
    /// </summary>
    public class B2C_SHIZHUANGSHOP_GLOBAL : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Plain ints, so an unset value cannot be told apart from an explicit 0.
        /// </summary>
        private int _nextItemId;
        private int _nextSec;
        private List<int> _shopItemIds;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShiZhuangShop";
                gs_PBMsgInfo.strMsgName = "B2C_SHIZHUANGSHOP_GLOBAL";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SHIZHUANGSHOP_GLOBAL);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "nextItemId", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "nextSec", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
                // shopItemIds is repeated, but its elements are scalars, so no nested descriptor
                // is passed and the data-type code is the Int32 one.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "shopItemIds", true, true, null, typeof(List<int>), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int nextItemId
        {
            get { return _nextItemId; }
            set { _nextItemId = value; }
        }

        public int nextSec
        {
            get { return _nextSec; }
            set { _nextSec = value; }
        }

        /// <summary>
        /// There is no empty-list default; readers must handle null.
        /// </summary>
        public List<int> shopItemIds
        {
            get { return _shopItemIds; }
            set { _shopItemIds = value; }
        }
    }
}
