/*
 * Server reply to a pet release, carrying the list of pet IDs, a byte operation result and a
 * Hashtable of returned equipment. The descriptor is built lazily on the first GetPBMsgInfo call
 * and cached. Fields are registered with tags 1 to 3 in the same order as the properties.
 * System.Collections is imported for the non-generic Hashtable.
 */
using System.Collections;
using System.Collections.Generic;
using PBBase;


//---------------------------------- 服务器消息 -------------------------------------
// 释放灵宠

namespace PackChPet
{
    public class M2C_CH_PET_FREE : IPBData
    {
        #region PBData Content



        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_CH_PET_FREE.gs_PBMsgInfo == null)
            {
                M2C_CH_PET_FREE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_CH_PET_FREE.gs_PBMsgInfo.strPkgName = "PackChPet"; //包名
                M2C_CH_PET_FREE.gs_PBMsgInfo.strMsgName = "M2C_CH_PET_FREE";//本消息的结构体名
                M2C_CH_PET_FREE.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_FREE); //本消息的类型
                M2C_CH_PET_FREE.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "arr_ch_pet_id", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                // The byte field is registered with false in both the third and fourth arguments,
                // unlike the list field above.
                M2C_CH_PET_FREE.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "free_op_id", false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false));
                // The Hashtable field is registered with PBDT_INT32 as its data type and true in
                // the eighth argument. It is the only field in this message with that flag set.
                M2C_CH_PET_FREE.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "fanhuan_equips", false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false));

                M2C_CH_PET_FREE.gs_PBMsgInfo.AddFldInfoFinished();
            }

            return M2C_CH_PET_FREE.gs_PBMsgInfo;
        }



        public M2C_CH_PET_FREE()
        {
        }

        // 灵宠列表
        private List<int> _arr_ch_pet_id = null;
        public List<int> arr_ch_pet_id
        {
            get
            {
                return this._arr_ch_pet_id;
            }

            set
            {
                this._arr_ch_pet_id = value;
            }
        }

        // 操作ID（0为代表释放成功)
        private byte? _free_op_id = null;
        public byte free_op_id
        {
            get
            {
                return this._free_op_id.Value;
            }

            set
            {
                this._free_op_id = value;
            }
        }

        // 返还装备信息
        private Hashtable _fanhuan_equips = null;
        /// <summary>
        /// Null until assigned. Keys and values are untyped objects, so readers cast each entry.
        /// </summary>
        public Hashtable fanhuan_equips
        {
            get
            {
                return this._fanhuan_equips;
            }

            set
            {
                this._fanhuan_equips = value;
            }
        }

        #endregion


    }
}
