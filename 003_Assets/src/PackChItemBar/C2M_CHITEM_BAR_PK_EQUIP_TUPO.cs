using System;
using System.Collections.Generic;
using PBBase;

namespace PackChItemBar
{
    // PK 装备突破
    public class C2M_CHITEM_BAR_PK_EQUIP_TUPO : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        System.Nullable<byte> _order_by;
        System.Nullable<byte> _item_type;

        public C2M_CHITEM_BAR_PK_EQUIP_TUPO()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "C2M_CHITEM_BAR_PK_EQUIP_TUPO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_PK_EQUIP_TUPO);
                fieldInfo = new CPBFieldInfo(1, "order_by", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "item_type", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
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
