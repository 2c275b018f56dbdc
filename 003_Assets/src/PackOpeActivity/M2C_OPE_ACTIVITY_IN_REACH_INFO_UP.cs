/*
 * Carries a single update that pairs an activity item id with a reach count, both optional
 * integers. GetPBMsgInfo builds the descriptor once, registering act_item_id as field 1 and
 * reach_num as field 2, and returns the cached object afterwards.
 */
using PBBase;
namespace PackOpeActivity
{
	public class M2C_OPE_ACTIVITY_IN_REACH_INFO_UP : IPBData
	{
		#region PBData
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _act_item_id;
		private int? _reach_num;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackOpeActivity";
				gs_PBMsgInfo.strMsgName = "M2C_OPE_ACTIVITY_IN_REACH_INFO_UP";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_OPE_ACTIVITY_IN_REACH_INFO_UP);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "act_item_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, "reach_num", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		#endregion
		public M2C_OPE_ACTIVITY_IN_REACH_INFO_UP()
		{
		}
		public int act_item_id
		{
			get
			{
				// Reading either property before it is set throws InvalidOperationException from
				// Nullable.Value, so a received message must have both fields assigned before use.
				return this._act_item_id.Value;
			}
			set
			{
				this._act_item_id = new int?(value);
			}
		}
		public int reach_num
		{
			get
			{
				return this._reach_num.Value;
			}
			set
			{
				this._reach_num = new int?(value);
			}
		}
	}
}
