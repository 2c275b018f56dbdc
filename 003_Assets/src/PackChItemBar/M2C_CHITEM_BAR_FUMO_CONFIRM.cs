using System;
using System.Collections.Generic;
using PBBase;

namespace PackChItemBar
{
    // 符魔确认的结果 (同请求: 栏位, 符魔位置)
    public class M2C_CHITEM_BAR_FUMO_CONFIRM : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        System.Nullable<int> _order_by;
        System.Nullable<int> _fumo_pos;

        public M2C_CHITEM_BAR_FUMO_CONFIRM()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChItemBar";
                gs_PBMsgInfo.strMsgName = "M2C_CHITEM_BAR_FUMO_CONFIRM";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_FUMO_CONFIRM);
                fieldInfo = new CPBFieldInfo(1, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "fumo_pos", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int order_by
        {
            get { return this._order_by.Value; }
            set { this._order_by = new System.Nullable<int>(value); }
        }

        public int fumo_pos
        {
            get { return this._fumo_pos.Value; }
            set { this._fumo_pos = new System.Nullable<int>(value); }
        }
    }
}
