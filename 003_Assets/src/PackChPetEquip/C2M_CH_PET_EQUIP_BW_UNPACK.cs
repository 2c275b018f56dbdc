/*
 * Describes a request message holding two integers, a pet equipment bar id and an equip sort id,
 * registered as tags 1 and 2. GetPBMsgInfo creates the descriptor on its first call and caches it
 * in gs_PBMsgInfo. Later calls return that same instance, so the field list is built only once.
 */
using PBBase;

namespace PackChPetEquip
{
    public class C2M_CH_PET_EQUIP_BW_UNPACK : IPBData
    {
        private int? _pet_equip_bar_id;
        private int? _equip_sort_id;

        static private CPBMessageInfo gs_PBMsgInfo = null;

        public C2M_CH_PET_EQUIP_BW_UNPACK()
        {
        }

        static public CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPetEquip";
                gs_PBMsgInfo.strMsgName = "C2M_CH_PET_EQUIP_BW_UNPACK";
                gs_PBMsgInfo.tpCreateMsg = typeof (C2M_CH_PET_EQUIP_BW_UNPACK);

                CPBFieldInfo tagCPBFieldInfo = new CPBFieldInfo(1, "pet_equip_bar_id", false, false, null, typeof (int), 12,
                                                                false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);
                tagCPBFieldInfo = new CPBFieldInfo(2, "equip_sort_id", false, false, null, typeof (int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);

                // This runs only after both AddFldInfo calls, which closes the field list.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        //packed<int32>. required
        public int pet_equip_bar_id
        {
            // Both getters unwrap .Value, so reading a field that was never assigned throws
            // InvalidOperationException. Assign both before the message is used.
            get { return _pet_equip_bar_id.Value; }
            set { _pet_equip_bar_id = value; }
        }

        //packed<int32>. required
        public int equip_sort_id
        {
            get { return _equip_sort_id.Value; }
            set { _equip_sort_id = value; }
        }
    }
} //end of namespace PackChPetEquip
