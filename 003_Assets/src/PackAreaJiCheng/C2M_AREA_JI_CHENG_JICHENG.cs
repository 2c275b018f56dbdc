/*
 * Describes a message with no fields in package PackAreaJiCheng: GetPBMsgInfo builds its
 * CPBMessageInfo on the first call and returns the instance cached in the static field afterwards.
 */
using PBBase;

namespace PackAreaJiCheng
{
    public class C2M_AREA_JI_CHENG_JICHENG : IPBData
    {

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackAreaJiCheng";
                gs_PBMsgInfo.strMsgName = "C2M_AREA_JI_CHENG_JICHENG";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_AREA_JI_CHENG_JICHENG);


                // No field info is added before finishing registration, so the message carries no
                // fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;

        public C2M_AREA_JI_CHENG_JICHENG()
        {
        }
    }
}
