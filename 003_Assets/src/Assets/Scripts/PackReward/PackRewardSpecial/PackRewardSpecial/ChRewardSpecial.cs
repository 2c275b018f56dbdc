/*
 * Defines the PackRewardSpecial message ChRewardSpecial with seven numbered fields: five int and
 * two byte. GetPBMsgInfo lazily builds a single static CPBMessageInfo and reuses it on every later
 * call. Two of the fields, fetched_time and en_fetch_stime, are registered with true as the fourth
 * argument, and their properties are the only ones exposed as int?, so callers can see that no
 * value is held. The other five properties unwrap their nullable backing fields and throw when
 * those fields are empty.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackRewardSpecial
{
    public class ChRewardSpecial : IPBData
    {
        /// <summary>
        /// Cached schema shared by all instances, filled on the first GetPBMsgInfo call.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _id;
        private int? _status;
        private int? _period_expire;
        private int? _fetched_time;
        /// <summary>
        /// byte? fields correspond to the PBDT_UINT8 entries below and hold 0 to 255.
        /// </summary>
        private byte? _en_fetch_num;
        private byte? _fetched_num;
        private int? _en_fetch_stime;

        // 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChRewardSpecial() 
        {
            onInitNullField();
        }

        // 域定义
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Skipped once the cache exists, so the field list is built only once.
            if (gs_PBMsgInfo == null) {
				    gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				    gs_PBMsgInfo.strPkgName = "PackRewardSpecial";
				    gs_PBMsgInfo.strMsgName = "ChRewardSpecial";
				    gs_PBMsgInfo.tpCreateMsg = typeof (ChRewardSpecial);

				    CPBFieldInfo pbField;            
				    pbField = new CPBFieldInfo(1, "id", (false),(false), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    pbField = new CPBFieldInfo(2, "status", (false),(false), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    pbField = new CPBFieldInfo(3, "period_expire", (false),(false), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    // fetched_time passes true as the fourth argument, matching its int? property
				    // that can return null.
				    pbField = new CPBFieldInfo(4, "fetched_time", (false),(true), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    // A byte holds at most 255, so a larger int must be cast. An unchecked
				    // (byte)300 wraps to 44 (300 minus 256).
				    pbField = new CPBFieldInfo(5, "en_fetch_num", (false),(false), null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    pbField = new CPBFieldInfo(6, "fetched_num", (false),(false), null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    // en_fetch_stime is registered like fetched_time, with true as the fourth
				    // argument, and is exposed as int?.
				    pbField = new CPBFieldInfo(7, "en_fetch_stime", (false),(true), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    // Marks the list of seven fields as finished, so new fields belong before this
				    // call.
				    gs_PBMsgInfo.AddFldInfoFinished();
				}

				return gs_PBMsgInfo;
        }

        // 字段
        public int id {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            // Value throws InvalidOperationException when _id is empty. status and
		            // period_expire behave the same way.
		            return _id.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _id = value;
		        }
        }

        public int status {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            return _status.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _status = value;
		        }
        }

        public int period_expire {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            return _period_expire.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _period_expire = value;
		        }
        }

        public int? fetched_time {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            // Returns the nullable as it is, so a missing fetched_time reads as null
		            // instead of throwing.
		            return _fetched_time;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _fetched_time = value;
		        }
        }

        public byte en_fetch_num {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            // Throws when _en_fetch_num is empty. fetched_num behaves the same way.
		            return _en_fetch_num.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _en_fetch_num = value;
		        }
        }

        public byte fetched_num {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            return _fetched_num.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _fetched_num = value;
		        }
        }

        public int? en_fetch_stime {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            // Like fetched_time, this passes through null when no value has been set.
		            return _en_fetch_stime;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _en_fetch_stime = value;
		        }
        }
    }
}
