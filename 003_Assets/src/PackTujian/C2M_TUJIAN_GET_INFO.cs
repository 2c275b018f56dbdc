/*
 * Describes a request message with no fields. GetPBMsgInfo fills a static CPBMessageInfo on its
 * first call and returns that same instance on later calls.
 */
using PBBase;

namespace PackTujian
{
    /// <summary>
    /// 图鉴_C2M_请求图鉴
    // C2M_TUJIAN_GET_INFO
    /// </summary>
    public class C2M_TUJIAN_GET_INFO: IPBData
    {
        public C2M_TUJIAN_GET_INFO()
		{
		}		
		
        static CPBMessageInfo gs_PBMsgInfo;		

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2M_TUJIAN_GET_INFO";
                gs_PBMsgInfo.strPkgName = "PackTujian";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TUJIAN_GET_INFO);				

                {
                    // This call comes with no field registrations before it, so it closes an empty
                    // field list.
                    gs_PBMsgInfo.AddFldInfoFinished();
                }
            }

            // On later calls the cached instance is returned unchanged.
            return gs_PBMsgInfo; 
        }
    }
}
