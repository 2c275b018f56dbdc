/*
 * Describes one item entry: a short order_by and three int fields that may be absent. GetPBMsgInfo
 * caches one static descriptor. M2C_CHITEM_PACKAGE_GET and M2C_CHITEM_PACKAGE_UPDATE embed that
 * same descriptor for their items list. order_by is exposed as a plain short, while the other
 * three are exposed as Nullable, so callers can read those without an exception but must check
 * HasValue themselves.
 */
using PBBase;
using System;

namespace PackChItemPackage
{
    public class ItemPackage : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        System.Nullable<short> _order_by;
        System.Nullable<int> _equip_id;
        System.Nullable<int> _ch_equip_id;
        System.Nullable<int> _stack_num;


        public ItemPackage()
        {
        }


        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            // Built once. When a list message builds its descriptor, it calls this method, so this
            // table may already exist by the time ItemPackage is used directly.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48940);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49026);
                gs_PBMsgInfo.tpCreateMsg = typeof(ItemPackage);
                fieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(short), 11, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // Fields 2 to 4 pass true as the fourth argument, but field 1 passes false. In
                // this class, that matches which properties are exposed as Nullable.
                fieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21890), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49052), false, true, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        public short order_by
        {
            get
            {
                // Throws InvalidOperationException when order_by was never set, unlike the three
                // Nullable properties below.
                return this._order_by.Value;
            }
            set
            {
                this._order_by = new System.Nullable<short>(value);
            }
        }


        public System.Nullable<int> equip_id
        {
            get
            {
                // Returned as is. Null means the value was never set or was cleared by assigning
                // null.
                return this._equip_id;
            }
            set
            {
                this._equip_id = value;
            }
        }


        public System.Nullable<int> ch_equip_id
        {
            get
            {
                return this._ch_equip_id;
            }
            set
            {
                this._ch_equip_id = value;
            }
        }


        public System.Nullable<int> stack_num
        {
            get
            {
                return this._stack_num;
            }
            set
            {
                // Assigning null marks stack_num as absent again.
                this._stack_num = value;
            }
        }
    }


}
