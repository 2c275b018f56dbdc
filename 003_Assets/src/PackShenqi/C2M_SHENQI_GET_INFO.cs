/*
 * Describes a message type with no fields by building one shared record, on first request, that
 * holds its package name, message name and the class to create, and then returning that same
 * record on every later call.
 */
namespace PackShenqi
{
    /// <summary>C2M_SHENQI_GET_INFO</summary>
    public class C2M_SHENQI_GET_INFO : PBBase.IPBData
    {
        /// <summary>
        /// Shared by all instances and null until GetPBMsgInfo first runs.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        #region CONSTRUCTOR
        public C2M_SHENQI_GET_INFO()
        {
        }

        #endregion

        #region PB MSG INFO
        /// <summary>获取PB信息</summary>
        public static  PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The record is built only once, and later calls go straight to the return.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenqi";
                gs_PBMsgInfo.strMsgName = "C2M_SHENQI_GET_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENQI_GET_INFO);
                // No field entries are added before this call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            
            return gs_PBMsgInfo;
        }
        #endregion
    }
}
