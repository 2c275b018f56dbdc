/*
 * Holds three int values (ch_equip_id, equip_id and stack_num) for the serializer. GetPBMsgInfo
 * registers them as fields 1 to 3 in one cached static descriptor. Each property keeps its value
 * in a Nullable<int> backing field, and the getters expose it as a plain int.
 */
using PBBase;
using System;

namespace PackChItemPackage
{
    public class EquipSaleParam : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null until the matching setter runs. The getters below do not check for this.
        /// </summary>
        System.Nullable<int> _ch_equip_id;
        System.Nullable<int> _equip_id;
        System.Nullable<int> _stack_num;


        public EquipSaleParam()
        {
        }


        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBFieldInfo fieldInfo;
            // Built only on the first call. Every later call returns the same cached object, so
            // the field numbers and types are fixed from then on.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48940);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49198);
                gs_PBMsgInfo.tpCreateMsg = typeof(EquipSaleParam);
                fieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(21890), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(49052), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


        public int ch_equip_id
        {
            get
            {
                // Reading before any assignment throws InvalidOperationException. For example, a
                // new EquipSaleParam with only equip_id = 5 set still throws here.
                return this._ch_equip_id.Value;
            }
            set
            {
                this._ch_equip_id = new System.Nullable<int>(value);
            }
        }


        public int equip_id
        {
            get
            {
                // Same rule as ch_equip_id: this returns the stored value only if the setter below
                // has run.
                return this._equip_id.Value;
            }
            set
            {
                this._equip_id = new System.Nullable<int>(value);
            }
        }


        public int stack_num
        {
            get
            {
                return this._stack_num.Value;
            }
            set
            {
                // Setting stack_num = 0 stores a present zero, which is different from leaving the
                // field unset.
                this._stack_num = new System.Nullable<int>(value);
            }
        }
    }


}
