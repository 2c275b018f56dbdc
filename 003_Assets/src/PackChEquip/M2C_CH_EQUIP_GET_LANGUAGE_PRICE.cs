using System;
using System.Collections.Generic;
using PBBase;

namespace PackChEquip
{
    // 装备/功能按语言的价钱
    public class M2C_CH_EQUIP_GET_LANGUAGE_PRICE : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        List<LanguagePrice> _arr_equip_price = new List<LanguagePrice>();

        public M2C_CH_EQUIP_GET_LANGUAGE_PRICE()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChEquip";
                gs_PBMsgInfo.strMsgName = "M2C_CH_EQUIP_GET_LANGUAGE_PRICE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_EQUIP_GET_LANGUAGE_PRICE);
                fieldInfo = new CPBFieldInfo(1, "arr_equip_price", true, true, LanguagePrice.GetPBMsgInfo(), typeof(List<LanguagePrice>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<LanguagePrice> arr_equip_price
        {
            get { return this._arr_equip_price; }
            set { this._arr_equip_price = value; }
        }
    }
}
