/*
 * Describes a request message with no fields. GetPBMsgInfo caches a static descriptor that holds
 * only the package name, the message name and the type to create.
 */
using PBBase;

namespace PackChItemPackage
{
    public class C2M_CHITEM_PACKAGE_GET : PBBase.IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;


        public C2M_CHITEM_PACKAGE_GET()
        {
        }


        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48940);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(48978);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_PACKAGE_GET);
                // Called even though no fields were added, so this descriptor is closed the same
                // way as ones that have fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }


    }


}
