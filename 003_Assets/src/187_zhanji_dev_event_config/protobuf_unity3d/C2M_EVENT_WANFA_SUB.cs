/*
 * Defines a message with one int32 field, event_wanfa_id, numbered 1. GetPBMsgInfo builds the
 * shared CPBMessageInfo on first use and registers the field before calling AddFldInfoFinished.
 * The property reads and writes a nullable backing store.
 */
using System;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackEventWanfa
{
    public class C2M_EVENT_WANFA_SUB : IPBData
    {
	    static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// This stays null until the setter runs, so an unset field is a different state from one
        /// set to 0.
        /// </summary>
        private Nullable<int> _event_wanfa_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public C2M_EVENT_WANFA_SUB() { /* ilCloner - Instance Constructor Hook */ } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            CPBMessageInfo info;
            if(null == gs_PBMsgInfo)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = @"PackEventWanfa";
                gs_PBMsgInfo.strMsgName = @"C2M_EVENT_WANFA_SUB";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_EVENT_WANFA_SUB);

		        gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "event_wanfa_id", 
				    false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
                
            info = gs_PBMsgInfo;
            return info;
        }		

        public int event_wanfa_id
        {
            // The getter reads .Value, which throws InvalidOperationException if the field was
            // never set.
            [MethodImpl(MethodImplOptions.NoInlining)]
			get{ return _event_wanfa_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
			set { _event_wanfa_id = value; }
        }

    }
}
