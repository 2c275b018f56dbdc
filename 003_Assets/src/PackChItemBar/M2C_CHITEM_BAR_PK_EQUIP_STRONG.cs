using System;
using System.Collections.Generic;
using PBBase;

namespace PackChItemBar
{
    // PK 装备强化的结果 (同突破: 装备类型, 栏位)
    public class M2C_CHITEM_BAR_PK_EQUIP_STRONG : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        System.Nullable<byte> _item_type;
        System.Nullable<byte> _order_by;

        public M2C_CHITEM_BAR_PK_EQUIP_STRONG()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "M2C_CHITEM_BAR_PK_EQUIP_STRONG";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_PK_EQUIP_STRONG);
                fieldInfo = new CPBFieldInfo(1, "item_type", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "order_by", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public byte item_type
        {
            get { return this._item_type.Value; }
            set { this._item_type = new System.Nullable<byte>(value); }
        }

        public byte order_by
        {
            get { return this._order_by.Value; }
            set { this._order_by = new System.Nullable<byte>(value); }
        }
    }
}
