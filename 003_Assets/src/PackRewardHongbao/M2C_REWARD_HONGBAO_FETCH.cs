/*
 * Holds a message carrying a jie_id, a gcid, a nick and an equipment id and count, and describes
 * its layout to the PBBase message system. GetPBMsgInfo builds one shared CPBMessageInfo on its
 * first call and returns that same object on later calls. Instances keep each value in a nullable
 * backing field, so reading a numeric property whose field is null throws.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackRewardHongbao
{
    public class M2C_REWARD_HONGBAO_FETCH : IPBData
    {
        /// <summary>
        /// Shared by all instances; stays null until the first GetPBMsgInfo call fills it.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Nullable backing fields, where null means no value is stored; the numeric getters read
        /// them with .Value.
        /// </summary>
        private int? _jie_id;
        private long? _gcid;
        private string _nick;
        private int? _equip_id;
        private int? _equip_num;

        // 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_REWARD_HONGBAO_FETCH() 
        {
            onInitNullField();
        }

        // 域定义
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Lazy creation: the descriptor is built once, and every later call goes straight to
            // the return.
            if (gs_PBMsgInfo == null) {
				    gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				    gs_PBMsgInfo.strPkgName = "PackRewardHongbao";
				    gs_PBMsgInfo.strMsgName = "M2C_REWARD_HONGBAO_FETCH";
				    gs_PBMsgInfo.tpCreateMsg = typeof (M2C_REWARD_HONGBAO_FETCH);

				    CPBFieldInfo pbField;            
				    // Field numbers 1 to 5 follow the order of registration, and each entry pairs
				    // a .NET type with its PBMSG_DATATYPE, such as int with PBDT_INT32 and long
				    // with PBDT_INT64.
				    pbField = new CPBFieldInfo(1, "jie_id", (false),(false), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    pbField = new CPBFieldInfo(2, "gcid", (false),(false), null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    pbField = new CPBFieldInfo(3, "nick", (false),(false), null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    pbField = new CPBFieldInfo(4, "equip_id", (false),(false), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    pbField = new CPBFieldInfo(5, "equip_num", (false),(false), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    // Called once, after the last AddFldInfo, before the descriptor is returned.
				    gs_PBMsgInfo.AddFldInfoFinished();
				}

				return gs_PBMsgInfo;
        }

        // 字段
        public int jie_id {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            // Nullable<int>.Value throws InvalidOperationException if _jie_id is null;
		            // gcid, equip_id and equip_num behave the same way.
		            return _jie_id.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _jie_id = value;
		        }
        }

        public long gcid {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            return _gcid.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _gcid = value;
		        }
        }

        public string nick {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            // Unlike the numeric getters, this returns the reference as stored, which may
		            // be null, and does not throw.
		            return _nick;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _nick = value;
		        }
        }

        public int equip_id {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            return _equip_id.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _equip_id = value;
		        }
        }

        public int equip_num {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            return _equip_num.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _equip_num = value;
		        }
        }
    }
}
