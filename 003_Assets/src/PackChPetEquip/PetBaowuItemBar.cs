/*
 * Describes a nested message for one pet treasure bar: a byte bar id, a byte size and a list of
 * PetBaowuItem entries. M2C_CH_PET_EQUIP_BW_GET requests this descriptor when it registers its
 * list field. This descriptor in turn requests the PetBaowuItem descriptor for tag 3.
 */
using System.Collections.Generic;
using PBBase;

namespace PackChPetEquip
{
    public class PetBaowuItemBar : IPBData
    {
        private byte? _pet_equip_bar_id;
        private byte? _size;
        private List<PetBaowuItem> _items;

        static private CPBMessageInfo gs_PBMsgInfo = null;

        public PetBaowuItemBar()
        {
        }

        static public CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPetEquip";
                gs_PBMsgInfo.strMsgName = "PetBaowuItemBar";
                gs_PBMsgInfo.tpCreateMsg = typeof (PetBaowuItemBar);

                // Both byte fields are registered with typeof(byte) and identical settings. Only
                // the list field at tag 3 carries a nested descriptor.
                CPBFieldInfo tagCPBFieldInfo = new CPBFieldInfo(1, "pet_equip_bar_id", false, false, null, typeof (byte), 14,
                                                                false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);
                tagCPBFieldInfo = new CPBFieldInfo(2, "size", false, false, null, typeof (byte), 14, false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);
                tagCPBFieldInfo = new CPBFieldInfo(3, "items", true, true, PetBaowuItem.GetPBMsgInfo(), typeof (List<PetBaowuItem>) , 21, false, false);
                gs_PBMsgInfo.AddFldInfo(tagCPBFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        //packed<byte>. required
        public byte pet_equip_bar_id
        {
            get { return _pet_equip_bar_id.Value; }
            set { _pet_equip_bar_id = value; }
        }

        //packed<byte>. required
        public byte size
        {
            // Like pet_equip_bar_id, reading size before it is set throws, because .Value is read
            // from a null byte?.
            get { return _size.Value; }
            set { _size = value; }
        }

        //packed<message>.
        public List<PetBaowuItem> items
        {
            // The constructor creates no list, so this is null until one is assigned.
            get { return _items; }
            set { _items = value; }
        }
    }
} //end of namespace PackChPetEquip
