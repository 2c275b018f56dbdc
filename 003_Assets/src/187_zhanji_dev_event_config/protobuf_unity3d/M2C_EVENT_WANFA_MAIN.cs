/*
 * Defines a message whose single field, number 1, is a list of EventWanfaBrief messages.
 * GetPBMsgInfo builds its description once. For that field it passes in EventWanfaBrief's own
 * description, so the nested description is created first if it does not exist yet.
 */
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackEventWanfa
{
    public class M2C_EVENT_WANFA_MAIN : IPBData
    {
	    static CPBMessageInfo gs_PBMsgInfo;

        private List<EventWanfaBrief> _data;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_EVENT_WANFA_MAIN() { /* ilCloner - Instance Constructor Hook */ } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo info;
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = @"PackEventWanfa";
                gs_PBMsgInfo.strMsgName = @"M2C_EVENT_WANFA_MAIN";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_EVENT_WANFA_MAIN);

		        // Both leading flags are true here, and the nested EventWanfaBrief description is
		        // passed where scalar fields pass null.
		        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "data", true, true, 
				    EventWanfaBrief.GetPBMsgInfo(), typeof(List<EventWanfaBrief>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
                
            info = gs_PBMsgInfo;
            return info;
        }		

        public List<EventWanfaBrief> data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{ return _data; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _data = value; }
        }

    }
}
