/*
 * Describes a response message with four required integers: a pet equipment bar id, a character
 * equipment id, an equip id and an equip sort id. GetPBMsgInfo builds the shared descriptor once,
 * adding tags 1 to 4 in order with identical flags, and then finishes it. Each public property
 * wraps an int? backing field, so that field stays null until it is assigned.
 */
using PBBase;

namespace PackChPetEquip
{
    public class M2C_CH_PET_EQUIP_BW_PACK : IPBData
    {
        private int? _pet_equip_bar_id;
        private int? _ch_equip_id;
        private int? _equip_id;
        private int? _equip_sort_id;

        /// <summary>
        /// This descriptor is shared by every instance and stays null until the first GetPBMsgInfo
        /// call fills it.
        /// </summary>
        static private CPBMessageInfo gs_PBMsgInfo = null;

        public M2C_CH_PET_EQUIP_BW_PACK()
        {
        }

        static public CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPetEquip";
                gs_PBMsgInfo.strMsgName = "M2C_CH_PET_EQUIP_BW_PACK";
                gs_PBMsgInfo.tpCreateMsg = typeof (M2C_CH_PET_EQUIP_BW_PACK);

                // Tag numbers 1 to 4 follow declaration order. Each field passes false for both
                // leading flags and has no nested descriptor.
                CPBFieldInfo tagCPBFieldInfo = new CPBFieldInfo(1, "pet_equip_bar_id", false, false, null, typeof (int), 12,
                                                                false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);
                tagCPBFieldInfo = new CPBFieldInfo(2, "ch_equip_id", false, false, null, typeof (int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);
                tagCPBFieldInfo = new CPBFieldInfo(3, "equip_id", false, false, null, typeof (int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);
                tagCPBFieldInfo = new CPBFieldInfo(4, "equip_sort_id", false, false, null, typeof (int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        //packed<int32>. required
        public int pet_equip_bar_id
        {
            // All four getters read .Value, so reading any field before it is set throws
            // InvalidOperationException.
            get { return _pet_equip_bar_id.Value; }
            set { _pet_equip_bar_id = value; }
        }

        //packed<int32>. required
        public int ch_equip_id
        {
            get { return _ch_equip_id.Value; }
            set { _ch_equip_id = value; }
        }

        //packed<int32>. required
        public int equip_id
        {
            get { return _equip_id.Value; }
            set { _equip_id = value; }
        }

        //packed<int32>. required
        public int equip_sort_id
        {
            get { return _equip_sort_id.Value; }
            set { _equip_sort_id = value; }
        }
    }
} //end of namespace PackChPetEquip
