/*
 * Defines a message with four scalar fields, numbered 1 to 4: event_wanfa_id, end_time and sort_id
 * as int32, and is_finish as bool. GetPBMsgInfo builds the shared CPBMessageInfo once, adding the
 * fields in number order before AddFldInfoFinished. Each property wraps a nullable backing field
 * but exposes the plain type, so reading any field that was not set throws. M2C_EVENT_WANFA_MAIN
 * lists these objects in its repeated data field and pulls in this description when it builds its
 * own.
 */
using System;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackEventWanfa
{
    public class EventWanfaBrief : IPBData
    {
	    static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Each backing field stays null until its setter runs.
        /// </summary>
        private Nullable<int> _event_wanfa_id;
        private Nullable<int> _end_time;
        private Nullable<int> _sort_id;
        private Nullable<bool> _is_finish;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public EventWanfaBrief() { /* ilCloner - Instance Constructor Hook */ } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo info;
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = @"PackEventWanfa";
                gs_PBMsgInfo.strMsgName = @"EventWanfaBrief";
                gs_PBMsgInfo.tpCreateMsg = typeof(EventWanfaBrief);

		        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "event_wanfa_id", 
				    false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
		        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "end_time", 
				    false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
		        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "sort_id", 
				    false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
		        // This is the only non-int field here: typeof(bool) goes with PBDT_BOOL, while the
		        // other three fields pair typeof(int) with PBDT_INT32.
		        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "is_finish", 
				    false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false));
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

        public int end_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{ return _end_time.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _end_time = value; }
        }

        public int sort_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{ return _sort_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _sort_id = value; }
        }

        public bool is_finish
        {
            // Reading .Value throws InvalidOperationException when is_finish was never set, so
            // false and unset are separate states.
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{ return _is_finish.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _is_finish = value; }
        }

    }
}
