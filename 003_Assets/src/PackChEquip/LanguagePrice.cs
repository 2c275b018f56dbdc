using System;
using System.Collections.Generic;
using PBBase;

namespace PackChEquip
{
    // 一条价钱: price_key 为装备 id, 或 price_key_str 为功能名
    public class LanguagePrice : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        System.Nullable<int> _price_key;
        string _price_key_str;
        System.Nullable<int> _price_value;

        public LanguagePrice()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChEquip";
                gs_PBMsgInfo.strMsgName = "LanguagePrice";
                gs_PBMsgInfo.tpCreateMsg = typeof(LanguagePrice);
                fieldInfo = new CPBFieldInfo(1, "price_key", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "price_key_str", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(3, "price_value", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public System.Nullable<int> price_key
        {
            get { return this._price_key; }
            set { this._price_key = value; }
        }

        public string price_key_str
        {
            get { return this._price_key_str; }
            set { this._price_key_str = value; }
        }

        public int price_value
        {
            get { return this._price_value.Value; }
            set { this._price_value = new System.Nullable<int>(value); }
        }
    }
}
