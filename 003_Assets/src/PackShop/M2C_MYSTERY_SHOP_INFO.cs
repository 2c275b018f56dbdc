/*
 * Describes the mystery shop message for the PBBase layer. GetPBMsgInfo builds one shared
 * descriptor on its first call and registers field 1 end_time, repeated field 2 active_shop_ids
 * and field 3 is_first. The three properties hold the values for one message.
 */
using System.Collections.Generic;

namespace PackShop
{
    using PBBase;

    /// <summary>
    /// 神秘商店: 结束时间, 上架的活动商店 id, 是否第一次出现
    /// </summary>
    public class M2C_MYSTERY_SHOP_INFO : IPBData
    {
        /// <summary>
        /// Null until the first GetPBMsgInfo call; every later call returns this same object.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// A plain int, so an end_time that was never set reads as 0.
        /// </summary>
        private int _end_time;
        private List<int> _active_shop_ids;
        private bool _is_first;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShop";
                gs_PBMsgInfo.strMsgName = "M2C_MYSTERY_SHOP_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MYSTERY_SHOP_INFO);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "end_time", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "active_shop_ids", true, true, null, typeof(List<int>), (int)PBMSG_DATATYPE.PBDT_INT32));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "is_first", false, false, null, typeof(bool), (int)PBMSG_DATATYPE.PBDT_BOOL));
                // Called after the last AddFldInfo, once all three fields are registered.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }

        /// <summary>
        /// Null until assigned rather than an empty list, so check it before iterating.
        /// </summary>
        public List<int> active_shop_ids
        {
            get { return _active_shop_ids; }
            set { _active_shop_ids = value; }
        }

        public bool is_first
        {
            get { return _is_first; }
            set { _is_first = value; }
        }
    }
}
