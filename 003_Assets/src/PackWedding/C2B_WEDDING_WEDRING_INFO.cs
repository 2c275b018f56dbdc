/*
 * Describes a message with no data members, building its package name, message name and type on
 * the first request and returning that same cached description on every later call.
 */
namespace PackWedding
{
    using scg = global::System.Collections.Generic;
    public class C2B_WEDDING_WEDRING_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;

        public C2B_WEDDING_WEDRING_INFO()
        {
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();

                gs_PBMsgInfo.strPkgName = "PW";
                gs_PBMsgInfo.strMsgName = "C2B_WEDDING_WEDRING_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WEDDING_WEDRING_INFO);

                // No field entries are added before this call, which matches the class declaring
                // no data members.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            PBBase.CPBMessageInfo rs_Info = gs_PBMsgInfo;
            return rs_Info;
        }
    }
}
