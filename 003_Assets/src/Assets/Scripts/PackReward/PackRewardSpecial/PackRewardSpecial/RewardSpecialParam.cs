/*
 * Defines the PackRewardSpecial message RewardSpecialParam with two int fields, sort_id and
 * last_updated. GetPBMsgInfo builds a static CPBMessageInfo on its first call and returns the
 * cached copy on every later call. Each property unwraps a nullable backing field.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackRewardSpecial
{
    public class RewardSpecialParam : IPBData
    {
        /// <summary>
        /// Shared schema cache, null until GetPBMsgInfo first runs.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private int? _sort_id;
        private int? _last_updated;

        // 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RewardSpecialParam() 
        {
            onInitNullField();
        }

        // 域定义
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The schema is created only when the cache is empty.
            if (gs_PBMsgInfo == null) {
				    gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				    gs_PBMsgInfo.strPkgName = "PackRewardSpecial";
				    gs_PBMsgInfo.strMsgName = "RewardSpecialParam";
				    gs_PBMsgInfo.tpCreateMsg = typeof (RewardSpecialParam);

				    CPBFieldInfo pbField;            
				    pbField = new CPBFieldInfo(1, "sort_id", (false),(false), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    pbField = new CPBFieldInfo(2, "last_updated", (false),(false), null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				    gs_PBMsgInfo.AddFldInfo(pbField);
				
				    // Closes the field list after fields 1 and 2.
				    gs_PBMsgInfo.AddFldInfoFinished();
				}

				return gs_PBMsgInfo;
        }

        // 字段
        public int sort_id {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            // Throws InvalidOperationException if _sort_id was never assigned.
		            // last_updated behaves the same way.
		            return _sort_id.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _sort_id = value;
		        }
        }

        public int last_updated {
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        get {
		            return _last_updated.Value;
		        }
		        [MethodImpl(MethodImplOptions.NoInlining)]
		        set {
		            _last_updated = value;
		        }
        }
    }
}
