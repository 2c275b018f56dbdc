/*
 * Server message naming a single pet by int ID. Its one-field descriptor is created on the first
 * GetPBMsgInfo call and cached in gs_PBMsgInfo. Only PBBase is imported, since no collection types
 * are used.
 */
using PBBase;


//---------------------------------- 服务器消息 -------------------------------------
// 设置出战灵宠

namespace PackChPet
{
    public class M2C_CH_PET_SET_FIGHT_PET : IPBData
    {
        #region PBData Content



        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_CH_PET_SET_FIGHT_PET.gs_PBMsgInfo == null)
            {
                M2C_CH_PET_SET_FIGHT_PET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_CH_PET_SET_FIGHT_PET.gs_PBMsgInfo.strPkgName = "PackChPet"; //包名
                M2C_CH_PET_SET_FIGHT_PET.gs_PBMsgInfo.strMsgName = "M2C_CH_PET_SET_FIGHT_PET";//本消息的结构体名
                M2C_CH_PET_SET_FIGHT_PET.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_SET_FIGHT_PET); //本消息的类型
                // Tag 1 is a scalar int registered with PBDT_INT32 and false in both the third and
                // fourth arguments.
                M2C_CH_PET_SET_FIGHT_PET.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "ch_pet_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));

                M2C_CH_PET_SET_FIGHT_PET.gs_PBMsgInfo.AddFldInfoFinished();
            }

            return M2C_CH_PET_SET_FIGHT_PET.gs_PBMsgInfo;
        }



        public M2C_CH_PET_SET_FIGHT_PET()
        {
        }

        // 灵宠ID
        private int? _ch_pet_id = null;
        public int ch_pet_id
        {
            get
            {
                return this._ch_pet_id.Value;
            }

            set
            {
                this._ch_pet_id = value;
            }
        }

        #endregion


    }
}
