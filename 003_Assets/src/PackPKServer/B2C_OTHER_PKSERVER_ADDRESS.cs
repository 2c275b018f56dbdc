/*
 * Describes a message that carries a list of pkserver_address entries. GetPBMsgInfo builds its
 * field descriptor once and caches it. The single list field is registered as number 1 and pulls
 * in pkserver_address's own descriptor, so that nested descriptor is built first.
 */
using System.Collections.Generic;
using PBBase;

namespace PackPKServer
{
    public class B2C_OTHER_PKSERVER_ADDRESS: IPBData
    {
        public List<pkserver_address> pkservers
        {
            get
            {
                // Returns the stored list unchanged, so an instance whose list was never assigned
                // yields null rather than an empty list.
                return this._pkservers;
            }
            set
            {
                this._pkservers = value;
            }
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_OTHER_PKSERVER_ADDRESS.gs_PBMsgInfo != null)
            {
                return B2C_OTHER_PKSERVER_ADDRESS.gs_PBMsgInfo;
            }
            B2C_OTHER_PKSERVER_ADDRESS.gs_PBMsgInfo = new CPBMessageInfo();
            B2C_OTHER_PKSERVER_ADDRESS.gs_PBMsgInfo.strMsgName = "B2C_OTHER_PKSERVER_ADDRESS";
            B2C_OTHER_PKSERVER_ADDRESS.gs_PBMsgInfo.strPkgName = "PackPKServer";
            CPBFieldInfo cpbfieldInfo = new CPBFieldInfo(1, "pkservers", true, true, pkserver_address.GetPBMsgInfo(), typeof(List<pkserver_address>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            B2C_OTHER_PKSERVER_ADDRESS.gs_PBMsgInfo.AddFldInfo(cpbfieldInfo);
            B2C_OTHER_PKSERVER_ADDRESS.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OTHER_PKSERVER_ADDRESS);
            B2C_OTHER_PKSERVER_ADDRESS.gs_PBMsgInfo.AddFldInfoFinished();
            return B2C_OTHER_PKSERVER_ADDRESS.gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo;

        private List<pkserver_address> _pkservers;
    }
}
