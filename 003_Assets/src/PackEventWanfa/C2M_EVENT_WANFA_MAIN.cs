/*
 * Describes a message type with no fields. GetPBMsgInfo builds its descriptor on the first call
 * and caches it in a static field, so later calls return that same instance.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackEventWanfa
{
    public class C2M_EVENT_WANFA_MAIN : IPBData
    {
	    /// <summary>
	    /// Shared by all callers and stays null until GetPBMsgInfo first runs.
	    /// </summary>
	    static CPBMessageInfo gs_PBMsgInfo;


        [MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_EVENT_WANFA_MAIN() { /* ilCloner - Instance Constructor Hook */ } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo info;
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = @"PackEventWanfa";
                gs_PBMsgInfo.strMsgName = @"C2M_EVENT_WANFA_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_EVENT_WANFA_MAIN);
                // Runs only after both names and the type are set, and no field entries are added
                // before it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
                
            info = gs_PBMsgInfo;
            return info;
        }		


    }
}
