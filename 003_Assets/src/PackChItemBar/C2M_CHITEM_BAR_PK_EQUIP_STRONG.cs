using System;
using System.Collections.Generic;
using PBBase;

namespace PackChItemBar
{
    // PK 装备强化: 吃掉的装备, 栏位
    public class C2M_CHITEM_BAR_PK_EQUIP_STRONG : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        List<int> _ch_equip_ids = new List<int>();
        System.Nullable<byte> _order_by;
        System.Nullable<byte> _item_type;

        public C2M_CHITEM_BAR_PK_EQUIP_STRONG()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_PK_EQUIP_STRONG";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_PK_EQUIP_STRONG);
                fieldInfo = new CPBFieldInfo(1, "ch_equip_ids", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "order_by", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(3, "item_type", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<int> ch_equip_ids
        {
            get { return this._ch_equip_ids; }
            set { this._ch_equip_ids = value; }
        }

        public byte order_by
        {
            get { return this._order_by.Value; }
            set { this._order_by = new System.Nullable<byte>(value); }
        }

        public byte item_type
        {
            get { return this._item_type.Value; }
            set { this._item_type = new System.Nullable<byte>(value); }
        }
    }
}
