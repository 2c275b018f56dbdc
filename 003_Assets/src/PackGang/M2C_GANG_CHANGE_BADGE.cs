/*
 * Declares a message type with no fields that implements IPBData. Its static GetPBMsgInfo lazily
 * builds one cached CPBMessageInfo whose package name is the PackGlobalDes prefix plus the message
 * name.
 */
using PBBase;


namespace PackGang
{
    public class M2C_GANG_CHANGE_BADGE : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo ;
        public  M2C_GANG_CHANGE_BADGE()
        {
            
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = PackGlobalDes.const_pkg_prefix + "M2C_GANG_CHANGE_BADGE";
                gs_PBMsgInfo.strMsgName = "M2C_GANG_CHANGE_BADGE";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GANG_CHANGE_BADGE);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
