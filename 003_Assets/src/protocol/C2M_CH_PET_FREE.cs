/*
 * Describes the client request that carries a list of pet IDs to release, as a message class with
 * one repeated int field. Its wire layout is built lazily by GetPBMsgInfo and cached in a static
 * field shared by all instances.
 */
using System.Collections.Generic;
using PBBase;


//---------------------------------- 客户端消息 -------------------------------------
// 释放灵宠

namespace PackChPet
{
    public class C2M_CH_PET_FREE : IPBData
    {
        #region PBData Content



        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only on the first call. Later calls return the same cached
            // object, so the field registration runs once per process.
            if (C2M_CH_PET_FREE.gs_PBMsgInfo == null)
            {
                C2M_CH_PET_FREE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_CH_PET_FREE.gs_PBMsgInfo.strPkgName = "PackChPet"; //包名
                C2M_CH_PET_FREE.gs_PBMsgInfo.strMsgName = "C2M_CH_PET_FREE";//本消息的结构体名
                C2M_CH_PET_FREE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_FREE); //本消息的类型
                C2M_CH_PET_FREE.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "arr_ch_pet_id", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));

                C2M_CH_PET_FREE.gs_PBMsgInfo.AddFldInfoFinished();
            }

            return C2M_CH_PET_FREE.gs_PBMsgInfo;
        }



        public C2M_CH_PET_FREE()
        {
        }

        // 灵宠ID
        private List<int> _arr_ch_pet_id = null;
        /// <summary>
        /// Starts null, and nothing in the class creates a list, so callers assign one before
        /// filling it.
        /// </summary>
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

        #endregion


    }
}
