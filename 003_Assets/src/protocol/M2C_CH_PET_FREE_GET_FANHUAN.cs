/*
 * Server reply with pet IDs and two Hashtable maps, one for returned equipment and one named
 * add_pet_id2nums. GetPBMsgInfo fills a static descriptor with three fields, tags 1 to 3, on its
 * first call, and returns that same instance to every later caller. Both maps are registered the
 * same way, typed Hashtable with PBDT_INT32 and true in the eighth argument, so they share one
 * registration shape.
 */
using System.Collections;
using System.Collections.Generic;
using PBBase;


//---------------------------------- 服务器消息 -------------------------------------
// 释放灵宠返还宠物类型

namespace PackChPet
{
    public class M2C_CH_PET_FREE_GET_FANHUAN : IPBData
    {
        #region PBData Content



        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_CH_PET_FREE_GET_FANHUAN.gs_PBMsgInfo == null)
            {
                M2C_CH_PET_FREE_GET_FANHUAN.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_CH_PET_FREE_GET_FANHUAN.gs_PBMsgInfo.strPkgName = "PackChPet"; //包名
                M2C_CH_PET_FREE_GET_FANHUAN.gs_PBMsgInfo.strMsgName = "M2C_CH_PET_FREE_GET_FANHUAN";//本消息的结构体名
                M2C_CH_PET_FREE_GET_FANHUAN.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_FREE_GET_FANHUAN); //本消息的类型
                M2C_CH_PET_FREE_GET_FANHUAN.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "arr_ch_pet_id", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                // Tags 2 and 3 use identical arguments apart from name and tag number, so the name
                // string and tag are what tell the two maps apart in the descriptor.
                M2C_CH_PET_FREE_GET_FANHUAN.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "fanhuan_equips", false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false));
                M2C_CH_PET_FREE_GET_FANHUAN.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "add_pet_id2nums", false, true, null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false));

                M2C_CH_PET_FREE_GET_FANHUAN.gs_PBMsgInfo.AddFldInfoFinished();
            }

            return M2C_CH_PET_FREE_GET_FANHUAN.gs_PBMsgInfo;
        }



        public M2C_CH_PET_FREE_GET_FANHUAN()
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

        // 要返还的装备
        private Hashtable _fanhuan_equips = null;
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

        // 要添加的pet及数量（品质和星数）
        private Hashtable _add_pet_id2nums = null;
        public Hashtable add_pet_id2nums
        {
            get
            {
                return this._add_pet_id2nums;
            }

            set
            {
                this._add_pet_id2nums = value;
            }
        }

        #endregion


    }
}
