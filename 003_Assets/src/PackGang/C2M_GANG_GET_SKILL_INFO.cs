/*
 * Defines a message with no fields. Its descriptor records only the name, package and type, then
 * is closed with AddFldInfoFinished, so an instance has nothing to fill in.
 */
namespace PackGang
{
    public class C2M_GANG_GET_SKILL_INFO : PBBase.IPBData
    {
        public C2M_GANG_GET_SKILL_INFO (){}
        #region pb_support
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2M_GANG_GET_SKILL_INFO";
                gs_PBMsgInfo.strPkgName = "PackGang";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GANG_GET_SKILL_INFO);

                // Closed immediately, since no AddFldInfo call comes first.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }
        #endregion
    }

}
