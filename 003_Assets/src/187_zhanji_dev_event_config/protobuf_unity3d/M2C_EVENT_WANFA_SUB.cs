/*
 * Defines a message with an int32 event_wanfa_id as field 1 and a list of EventWanfaDetail
 * messages as field 2. GetPBMsgInfo registers the scalar first, then the list with
 * EventWanfaDetail's description nested in, and caches the result. The int property throws if it
 * is read before being set. data returns null until a list is assigned.
 */
using System;
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackEventWanfa
{
    public class M2C_EVENT_WANFA_SUB : IPBData
    {
	    static CPBMessageInfo gs_PBMsgInfo;

        private Nullable<int> _event_wanfa_id;
        private List<EventWanfaDetail> _data;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public M2C_EVENT_WANFA_SUB() { /* ilCloner - Instance Constructor Hook */ } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo info;
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = @"PackEventWanfa";
                gs_PBMsgInfo.strMsgName = @"M2C_EVENT_WANFA_SUB";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_EVENT_WANFA_SUB);

		        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "event_wanfa_id", 
				    false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
		        // Calling EventWanfaDetail.GetPBMsgInfo here builds that description on first use,
		        // so one call to this method fills both caches.
		        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "data", true, true, 
				    EventWanfaDetail.GetPBMsgInfo(), typeof(List<EventWanfaDetail>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
                
            info = gs_PBMsgInfo;
            return info;
        }		

        public int event_wanfa_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{ return _event_wanfa_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _event_wanfa_id = value; }
        }

        public List<EventWanfaDetail> data
        {
            // The getter returns the same list object that was passed to the setter; nothing is
            // copied.
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{ return _data; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _data = value; }
        }

    }
}
