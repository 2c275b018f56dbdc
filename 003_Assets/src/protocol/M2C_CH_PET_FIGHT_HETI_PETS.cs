/*
 * Server message holding one pet entry and a list of pet entries, both typed ChPet. GetPBMsgInfo
 * builds its descriptor once, and each of the two fields embeds the descriptor returned by
 * ChPet.GetPBMsgInfo, so building this one also asks ChPet for its own. The two properties are
 * plain holders that start as null.
 */
using System.Collections.Generic;
using PBBase;


//---------------------------------- 服务器消息 -------------------------------------
// 出战和合体灵宠列表

namespace PackChPet
{
    public class M2C_CH_PET_FIGHT_HETI_PETS : IPBData
    {
        #region PBData Content



        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_CH_PET_FIGHT_HETI_PETS.gs_PBMsgInfo == null)
            {
                M2C_CH_PET_FIGHT_HETI_PETS.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_CH_PET_FIGHT_HETI_PETS.gs_PBMsgInfo.strPkgName = "PackChPet"; //包名
                M2C_CH_PET_FIGHT_HETI_PETS.gs_PBMsgInfo.strMsgName = "M2C_CH_PET_FIGHT_HETI_PETS";//本消息的结构体名
                M2C_CH_PET_FIGHT_HETI_PETS.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_PET_FIGHT_HETI_PETS); //本消息的类型
                // Tag 1 is a single ChPet registered with PBDT_MESSAGE and false as the third
                // argument. Tag 2 below is a List<ChPet> with true in that place. Both pass
                // ChPet's descriptor as the nested layout.
                M2C_CH_PET_FIGHT_HETI_PETS.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "fight_ch_pet", false, true, ChPet.GetPBMsgInfo(), typeof(ChPet), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                M2C_CH_PET_FIGHT_HETI_PETS.gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "heti_ch_pets", true, true, ChPet.GetPBMsgInfo(), typeof(List<ChPet>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));

                M2C_CH_PET_FIGHT_HETI_PETS.gs_PBMsgInfo.AddFldInfoFinished();
            }

            return M2C_CH_PET_FIGHT_HETI_PETS.gs_PBMsgInfo;
        }



        public M2C_CH_PET_FIGHT_HETI_PETS()
        {
        }

        // 出战灵宠数据
        private ChPet _fight_ch_pet = null;
        /// <summary>
        /// Null until assigned. The property stores and returns the reference unchanged.
        /// </summary>
        public ChPet fight_ch_pet
        {
            get
            {
                return this._fight_ch_pet;
            }

            set
            {
                this._fight_ch_pet = value;
            }
        }

        // 和体灵宠数据
        private List<ChPet> _heti_ch_pets = null;
        /// <summary>
        /// Also null until assigned. An assigned empty list and null are distinct values here.
        /// </summary>
        public List<ChPet> heti_ch_pets
        {
            get
            {
                return this._heti_ch_pets;
            }

            set
            {
                this._heti_ch_pets = value;
            }
        }

        #endregion


    }
}
