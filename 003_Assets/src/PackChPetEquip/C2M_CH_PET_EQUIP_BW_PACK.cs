/*
 * Describes a request message with two integer ids and an optional flag. GetPBMsgInfo builds one
 * shared descriptor on its first call and caches it in gs_PBMsgInfo. It registers tags 1 to 3 in
 * declaration order before calling AddFldInfoFinished. The public properties only read and write
 * the nullable backing fields.
 */
using PBBase;

namespace PackChPetEquip
{
    public class C2M_CH_PET_EQUIP_BW_PACK : IPBData
    {
        private int? _pet_equip_bar_id;//装备栏的index
        private int? _ch_equip_id;//角色装备上的宝物id
        private bool? _is_exchange_exp;
        //风格权限：角色宝物背包样式的如果镶到宠物上，是否需要换算经验放进去
        static private CPBMessageInfo gs_PBMsgInfo = null;

        public C2M_CH_PET_EQUIP_BW_PACK()
        {
        }

        static public CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPetEquip";
                gs_PBMsgInfo.strMsgName = "C2M_CH_PET_EQUIP_BW_PACK";
                gs_PBMsgInfo.tpCreateMsg = typeof (C2M_CH_PET_EQUIP_BW_PACK);

                // Fields 1 and 2 pass false as the second flag and back the non-nullable
                // properties marked required. Field 3 passes true, and its property stays
                // nullable.
                CPBFieldInfo tagCPBFieldInfo = new CPBFieldInfo(1, "pet_equip_bar_id", false, false, null, typeof (int), 12,false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);
                tagCPBFieldInfo = new CPBFieldInfo(2, "ch_equip_id", false, false, null, typeof (int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);
                tagCPBFieldInfo = new CPBFieldInfo(3, "is_exchange_exp", false, true, null, typeof (bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        //packed<int32>. required
        public int pet_equip_bar_id
        {
            // Reading this before a value has been set throws InvalidOperationException, because
            // .Value is taken on a null int?.
            get { return _pet_equip_bar_id.Value; }
            set { _pet_equip_bar_id = value; }
        }

        //packed<int32>. required
        public int ch_equip_id
        {
            get { return _ch_equip_id.Value; }
            set { _ch_equip_id = value; }
        }

        //packed<bool>
        public bool? is_exchange_exp
        {
            get { return _is_exchange_exp; }
            set { _is_exchange_exp = value; }
        }
    }
} //end of namespace PackChPetEquip
