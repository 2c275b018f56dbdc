/*
 * Describes a message with no fields to PBBase through one cached descriptor that holds its
 * package name, its message name and the type to create.
 */
namespace PackUndercroft
{
    public class C2M_UNDER_CROFT_GET_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        #region Static property and method
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built on the first call and reused after that, so every caller
            // gets the same instance.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackUndercroft";
                gs_PBMsgInfo.strMsgName = "C2M_UNDER_CROFT_GET_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_UNDER_CROFT_GET_INFO);

                // No field info is added before this call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }//GetPBMsgInfo

        #endregion Static property and method
    }//C2M_UNDER_CROFT_GET_INFO
}
