/*
 * Two classes describe and hold a nested record. ShiXiaoShiZhuang carries a sort_id and a list of
 * ShiXiaoShiZhuangItem entries, each with an equip_id and an expire_sec. Each class builds its own
 * static descriptor lazily. The outer descriptor embeds the item descriptor as the element type of
 * its items field, so requesting the outer one first builds or reuses the inner one. As in the
 * other classes of this package, int values live in Nullable<int> fields whose getters throw until
 * set.
 */
using System;
using System.Collections.Generic;

namespace PackAppear
{
    public class ShiXiaoShiZhuangItem : PBBase.IPBData
    {
        public ShiXiaoShiZhuangItem() { }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Returns the cached descriptor once it exists. The outer class's descriptor reuses this
        /// same object for its items field.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(ShiXiaoShiZhuangItem);
                gs_PBMsgInfo.strMsgName = "SHiXiaoShiZhuangItem";
                gs_PBMsgInfo.strPkgName = "PackAppear";
                PBBase.CPBFieldInfo pbField;
                pbField = new PBBase.CPBFieldInfo(1, "equip_id", false, false
					, null , typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                pbField = new PBBase.CPBFieldInfo(2, "expire_sec", false, false
					, null , typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private System.Nullable<int> _equip_id;
        public int equip_id
        {
            get { return _equip_id.Value; }
            set { _equip_id = value; }
        }

        /// <summary>
        /// Unset means null, not zero. Reading expire_sec before assigning it throws, so the value
        /// must be set even when it is 0.
        /// </summary>
        private System.Nullable<int> _expire_sec;
        public int expire_sec
        {
            get { return _expire_sec.Value; }
            set { _expire_sec = value; }
        }

    }

    public class ShiXiaoShiZhuang : PBBase.IPBData
    {
        public ShiXiaoShiZhuang() { }
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(ShiXiaoShiZhuang);
                gs_PBMsgInfo.strMsgName = "ShiXiaoShiZhuang";
                gs_PBMsgInfo.strPkgName = "PackAppear";
                PBBase.CPBFieldInfo pbField;
                pbField = new PBBase.CPBFieldInfo(1, "sort_id", false, false
					, null , typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                // Passes the item class's descriptor and PBDT_MESSAGE instead of null and
                // PBDT_INT32, which marks items as a repeated nested message. This call makes the
                // item descriptor exist before the outer one is finished.
                pbField = new PBBase.CPBFieldInfo(2, "items", true, true
					, ShiXiaoShiZhuangItem.GetPBMsgInfo() , typeof(List<ShiXiaoShiZhuangItem>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbField);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private System.Nullable<int> _sort_id;
        public int sort_id
        {
            get { return _sort_id.Value; }
            set { _sort_id = value; }
        }

        /// <summary>
        /// Null until assigned, and the setter keeps the caller's list reference. Each element is a
        /// separate ShiXiaoShiZhuangItem whose own scalar getters throw until set.
        /// </summary>
        private List<ShiXiaoShiZhuangItem> _items;
        public List<ShiXiaoShiZhuangItem> items
        {
            get { return _items; }
            set { _items = value; }
        }

    }
}
