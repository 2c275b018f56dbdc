/*
 * Carries the same two fields as B2C_CHARACTERS_VIEW_OTHER_CHPET, a ulong view_gcid and a ChPet,
 * but registers under its own message name. GetPBMsgInfo builds the static CPBMessageInfo once,
 * adding fields 1 and 2 before AddFldInfoFinished. Repeat calls return the cached object.
 */
using PBBase;
using PackChPet;
namespace PackViewCharacter
{
    public class M2C_CHARACTERS_VIEW_OTHER_CHPET : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private ulong? _view_gcid;
        private ChPet _ch_pet;
        public M2C_CHARACTERS_VIEW_OTHER_CHPET()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call enters this block, and that call also triggers
            // ChPet.GetPBMsgInfo to describe the nested field 2.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_CHARACTERS_VIEW_OTHER_CHPET";
                gs_PBMsgInfo.strPkgName = "PackViewCharacter";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHARACTERS_VIEW_OTHER_CHPET);
                CPBFieldInfo cPBFieldInfo_1 = new CPBFieldInfo(1, "view_gcid", false, false, null, typeof(ulong), 19, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_1);
                CPBFieldInfo cPBFieldInfo_2 = new CPBFieldInfo(2, "ch_pet", false, true, ChPet.GetPBMsgInfo(), typeof(ChPet), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo_2);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo result = gs_PBMsgInfo;
            return result;
        }

        public ulong view_gcid
        {
            get
            {
                // Throws InvalidOperationException when view_gcid has not been assigned, because
                // the ulong? is still null.
                return this._view_gcid.Value;
            }
            set
            {
                this._view_gcid = new ulong?(value);
            }
        }

        public ChPet ch_pet
        {
            get
            {
                // ch_pet is a plain reference: it is null until set, and neither get nor set makes
                // a copy.
                return this._ch_pet;
            }
            set
            {
                this._ch_pet = value;
            }
        }
    }
}
