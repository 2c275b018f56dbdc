/*
 * Describes a response message that returns a list of PetBaowuItemBar entries plus an optional
 * integer. GetPBMsgInfo passes the descriptor from PetBaowuItemBar.GetPBMsgInfo into the list
 * field. As a result, the first call here also builds that nested descriptor, and through it the
 * one for PetBaowuItem, before this descriptor is finished.
 */
using System.Collections.Generic;
using PBBase;

namespace PackChPetEquip
{
    public class M2C_CH_PET_EQUIP_BW_GET : IPBData
    {
        //packed<PetBaowuItemBar>
        private List<PetBaowuItemBar> _pet_equip_bawowu;//宠物装备的宝物数据
        private int? _x_bw_exp_2_1silver;//1金钱换宝物经验的比例

        static private CPBMessageInfo gs_PBMsgInfo = null;

        public M2C_CH_PET_EQUIP_BW_GET()
        {
        }

        static public CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPetEquip";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_EQUIP_BW_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof (M2C_CH_PET_EQUIP_BW_GET);

                // Unlike the integer field, this one passes true for both leading flags. It also
                // hands over a nested descriptor together with the List type of the element
                // message.
                CPBFieldInfo tagCPBFieldInfo = new CPBFieldInfo(1, "pet_equip_bawowu", true, true, PetBaowuItemBar.GetPBMsgInfo(), typeof (List<PetBaowuItemBar>), 21, false,
                                                                false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);
                tagCPBFieldInfo = new CPBFieldInfo(2, "x_bw_exp_2_1silver", false, true, null, typeof (int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        //packed<PetBaowuItemBar>
        public List<PetBaowuItemBar> pet_equip_bawowu
        {
            // The constructor does not create a list, so this returns null until one is assigned.
            get { return _pet_equip_bawowu; }
            set { _pet_equip_bawowu = value; }
        }

        /// <summary>
        /// This stays nullable, so an unset value reads as null instead of throwing.
        /// </summary>
        public int? x_bw_exp_2_1silver
        {
            get { return _x_bw_exp_2_1silver; }
            set { _x_bw_exp_2_1silver = value; }
        }
    }
} //end of namespace PackChPetEquip
