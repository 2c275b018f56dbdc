/*
 * Holds a message with a jie_id, a dianshu value, an is_first flag and a reward_equips table, and
 * registers its layout with PBBase. GetPBMsgInfo fills one static CPBMessageInfo on its first call
 * and returns that same object afterwards. Scalar values sit in nullable backing fields, so their
 * getters throw when the field is null. reward_equips is a plain Hashtable reference.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackRewardShaizi
{
    public class PKM2C_REWARD_SHAIZI_INFO : IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _jie_id;
        private int? _dianshu;
        private bool? _is_first;
        /// <summary>
        /// Not wrapped in a nullable, because a reference type can already be null.
        /// </summary>
        private Hashtable _reward_equips;

        // 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_REWARD_SHAIZI_INFO() 
        {
            onInitNullField();
        }

        // 域定义
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Built once; later calls return the cached descriptor.
            if (gs_PBMsgInfo == null) {
				    gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				    gs_PBMsgInfo.strPkgName = "PackRewardShaizi";
				    gs_PBMsgInfo.strMsgName = "PKM2C_REWARD_SHAIZI_INFO";
				    gs_PBMsgInfo.tpCreateMsg = typeof (PKM2C_REWARD_SHAIZI_INFO);

				    CPBFieldInfo pbField;            
				    pbField = new CPBFieldInfo(1, "jie_id", (false),(false), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    pbField = new CPBFieldInfo(2, "dianshu", (false),(false), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    // bool maps to PBDT_BOOL, and this is the only boolean field in the message.
				    pbField = new CPBFieldInfo(3, "is_first", (false),(false), null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    // Unlike fields 1 to 3, this entry passes true for its second and eighth
				    // arguments. It also declares the .NET type Hashtable while giving PBDT_INT32
				    // as the wire type.
				    pbField = new CPBFieldInfo(4, "reward_equips", (false),(true), null, typeof(Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    gs_PBMsgInfo.AddFldInfoFinished();
				}

				return gs_PBMsgInfo;
        }

        // 字段
        public int jie_id {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            return _jie_id.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _jie_id = value;
		        }
        }

        public int dianshu {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            return _dianshu.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _dianshu = value;
		        }
        }

        public bool is_first {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            // Reading is_first before a value is stored throws InvalidOperationException
		            // from Nullable<bool>.Value.
		            return _is_first.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _is_first = value;
		        }
        }

        public Hashtable reward_equips {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            // Returns the stored table itself, so changes made through it reach this
		            // message.
		            return _reward_equips;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _reward_equips = value;
		        }
        }
    }
}
