/*
 * Describes a request message that has no fields. GetPBMsgInfo builds its descriptor on the first
 * call and records the package, the message name and the type to instantiate. It then finishes the
 * descriptor with AddFldInfoFinished without adding a field.
 */
using PBBase;

namespace PackChPetEquip {
    public class C2M_CH_PET_EQUIP_BW_GET : IPBData {
        static private CPBMessageInfo gs_PBMsgInfo = null;
        
        public C2M_CH_PET_EQUIP_BW_GET() {
        }
        
        static public CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChPetEquip";
                gs_PBMsgInfo.strMsgName = "C2M_CH_PET_EQUIP_BW_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_PET_EQUIP_BW_GET);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            return gs_PBMsgInfo;
        }
    }
}
