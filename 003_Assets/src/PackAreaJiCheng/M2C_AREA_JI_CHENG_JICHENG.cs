/*
 * Same pattern as its C2M counterpart: GetPBMsgInfo lazily builds a CPBMessageInfo naming this
 * package, this message and this class, then caches it statically.
 */
using PBBase;

namespace PackAreaJiCheng
{
    public class M2C_AREA_JI_CHENG_JICHENG : IPBData
    {

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackAreaJiCheng";
                gs_PBMsgInfo.strMsgName = "M2C_AREA_JI_CHENG_JICHENG";
                // The class to instantiate when this message is created through the descriptor.
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_AREA_JI_CHENG_JICHENG);


                // Called with no fields registered, since this message has none.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo = null;

        public M2C_AREA_JI_CHENG_JICHENG()
        {
        }
    }
}
