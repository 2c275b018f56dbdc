/*
 * Describes a message with two byte values, item_type and order_by, for the serializer.
 * GetPBMsgInfo builds the field table once and caches it in a static. Each property keeps its
 * value in a Nullable, so an unset field can be told apart from one set to 0.
 */
using PBBase;
using System;

namespace PackChItemBar
{
    public class M2C_CHITEM_BAR_PK_EQUIP_TUPO : PBBase.IPBData
    {
        /// <summary>
        /// Shared by all instances. It stays null until the first GetPBMsgInfo call fills it.
        /// </summary>
        static CPBMessageInfo gs_PBMsgInfo;
        System.Nullable<byte> _item_type;
        System.Nullable<byte> _order_by;


        public M2C_CHITEM_BAR_PK_EQUIP_TUPO()
        {
        }


        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            // The first call registers fields 1 and 2 and closes the table, and later calls return
            // the same object. No lock guards this check.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48880);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_PK_EQUIP_TUPO);
                fieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44232), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        public byte item_type
        {
            get
            {
                // Throws InvalidOperationException if item_type was never set, because .Value is
                // read without a HasValue check.
                return this._item_type.Value;
            }
            set
            {
                this._item_type = new System.Nullable<byte>(value);
            }
        }


        public byte order_by
        {
            get
            {
                return this._order_by.Value;
            }
            set
            {
                // Wraps the value so the field counts as present. Setting 0 stores a present zero,
                // not an unset field.
                this._order_by = new System.Nullable<byte>(value);
            }
        }
    }


}
