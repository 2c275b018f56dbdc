/*
 * Defines a message with two int32 fields: event_sub_id numbered 1 and status numbered 2.
 * GetPBMsgInfo registers them on the first call and returns the cached description afterwards.
 * M2C_EVENT_WANFA_SUB uses this type as the element type of its repeated data field.
 */
using System;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackEventWanfa
{
    public class EventWanfaDetail : IPBData
    {
	    static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Both backing fields are null until set, and the int properties below read .Value, so
        /// they throw InvalidOperationException on an unset field.
        /// </summary>
        private Nullable<int> _event_sub_id;
        private Nullable<int> _status;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public EventWanfaDetail() { /* ilCloner - Instance Constructor Hook */ } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo info;
            // The description is built only once: the first caller fills in the names, the
            // creation type and the fields, and later callers get that same instance.
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = @"PackEventWanfa";
                gs_PBMsgInfo.strMsgName = @"EventWanfaDetail";
                gs_PBMsgInfo.tpCreateMsg = typeof(EventWanfaDetail);

		        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "event_sub_id", 
				    false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
		        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "status", 
				    false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
                
            info = gs_PBMsgInfo;
            return info;
        }		

        public int event_sub_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{ return _event_sub_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _event_sub_id = value; }
        }

        public int status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{ return _status.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _status = value; }
        }

    }
}
