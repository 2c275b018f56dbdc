/*
 * Defines three PackEventWanfa messages that each carry one integer, event_sub_id, and can
 * describe their own layout to the PBBase message layer. Each class keeps the value in a nullable
 * int and exposes it through a plain int property. A static GetPBMsgInfo assembles a
 * CPBMessageInfo on its first call, registering the package name, message name, the class's own
 * type and a single field numbered 1, then calls AddFldInfoFinished and returns the same cached
 * object on every later call. The three classes differ only in their type and message names.
 */
using System;
using PBBase;
using System.Runtime.CompilerServices;



namespace PackEventWanfa
{
    [Serializable]
    public class C2M_EVENT_WANFA_SUB_ENTRY:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_EVENT_WANFA_SUB_ENTRY(){}
    
        public int event_sub_id
        { 
            // Reads .Value of the nullable backing field, so reading before any assignment throws
            // InvalidOperationException instead of returning 0.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _event_sub_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _event_sub_id = value;}
        }
        
        /// <summary>
        /// Nullable, so an unset field stays distinct from an explicit 0.
        /// </summary>
        private int? _event_sub_id;
        
        // PBMessage info
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only while the cached field is still null; later calls go
            // straight to the return.
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackEventWanfa";
                gs_PBMsgInfo.strMsgName = "C2M_EVENT_WANFA_SUB_ENTRY";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_EVENT_WANFA_SUB_ENTRY);

                CPBFieldInfo pnfd = null;
                // Describes event_sub_id as field 1 of type int; the null argument is the slot
                // that nested message fields fill with a descriptor, as fb_info does in the
                // Facebook messages.
                pnfd = new CPBFieldInfo(1, "event_sub_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(pnfd);

                // Called once after every AddFldInfo, closing the field list before the descriptor
                // is returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    [Serializable]
    public class M2C_EVENT_WANFA_SUB_ENTRY:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_EVENT_WANFA_SUB_ENTRY(){}
    
        public int event_sub_id
        { 
            // Same getter behaviour as the entry request: throws if event_sub_id was never
            // assigned.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _event_sub_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _event_sub_id = value;}
        }
        
        private int? _event_sub_id;
        
        // PBMessage info
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackEventWanfa";
                gs_PBMsgInfo.strMsgName = "M2C_EVENT_WANFA_SUB_ENTRY";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_EVENT_WANFA_SUB_ENTRY);

                CPBFieldInfo pnfd = null;
                pnfd = new CPBFieldInfo(1, "event_sub_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(pnfd);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
    [Serializable]
    public class M2C_EVENT_WANFA_SUB_FINISH:IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_EVENT_WANFA_SUB_FINISH(){}
    
        public int event_sub_id
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{ return _event_sub_id.Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _event_sub_id = value;}
        }
        
        private int? _event_sub_id;
        
        // PBMessage info
        private static CPBMessageInfo gs_PBMsgInfo = null;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Same lazy, build-once construction as the other two classes, differing only in
            // message name and type.
            if(gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackEventWanfa";
                gs_PBMsgInfo.strMsgName = "M2C_EVENT_WANFA_SUB_FINISH";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_EVENT_WANFA_SUB_FINISH);

                CPBFieldInfo pnfd = null;
                pnfd = new CPBFieldInfo(1, "event_sub_id", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(pnfd);

                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
