/*
 * Declares a message with no fields: GetPBMsgInfo registers only the package name, message name
 * and type, then finishes an empty field list, caching the result on the first call.
 */
namespace PackPetEvo
{
    using PBBase;

    public class C2M_PET_EVO_GET_INFO : IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackPetEvo";
                gs_PBMsgInfo.strMsgName = "C2M_PET_EVO_GET_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_PET_EVO_GET_INFO);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
