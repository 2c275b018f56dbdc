/*
 * Describes a reply with a list of ItemPackage entries and a short size_show. GetPBMsgInfo caches
 * a static descriptor whose first field nests ItemPackage's descriptor, so building this one also
 * builds and caches ItemPackage's if needed. Both properties pass values straight through,
 * including null.
 */
using PBBase;
using System;
using System.Collections.Generic;

namespace PackChItemPackage
{
    public class M2C_CHITEM_PACKAGE_GET : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        List<ItemPackage> _items;
        System.Nullable<short> _size_show;


        public M2C_CHITEM_PACKAGE_GET()
        {
        }


        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48940);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49074);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_PACKAGE_GET);
                // Field 1 is a List<ItemPackage>, and ItemPackage's descriptor is passed in to
                // describe each entry.
                fieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20436), true, true, ItemPackage.GetPBMsgInfo(), typeof(List<ItemPackage>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49122), false, true, null, typeof(short), 11, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        public List<ItemPackage> items
        {
            get
            {
                // May be null. The constructor creates no list, so callers must check before
                // iterating.
                return this._items;
            }
            set
            {
                this._items = value;
            }
        }


        public System.Nullable<short> size_show
        {
            get
            {
                // Null when size_show was never set. No default is filled in.
                return this._size_show;
            }
            set
            {
                this._size_show = value;
            }
        }
    }


}
