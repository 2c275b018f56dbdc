using System;
using System.Collections.Generic;
using PBBase;

namespace PackChEquip
{
    // 取装备/功能按语言的价钱
    public class C2M_CH_EQUIP_GET_LANGUAGE_PRICE : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        public C2M_CH_EQUIP_GET_LANGUAGE_PRICE()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChEquip";
                gs_PBMsgInfo.strMsgName = "C2M_CH_EQUIP_GET_LANGUAGE_PRICE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_EQUIP_GET_LANGUAGE_PRICE);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
