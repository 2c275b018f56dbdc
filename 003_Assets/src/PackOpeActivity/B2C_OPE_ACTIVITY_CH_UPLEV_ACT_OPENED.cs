/*
 * Holds one optional integer item id. GetPBMsgInfo builds the shared descriptor on its first call,
 * registering that id as field 1, and returns the cached instance afterwards.
 */
using PBBase;
namespace PackOpeActivity
{
	public class B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED : IPBData
	{
		#region PBData
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _act_item_id;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackOpeActivity";
				gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED);
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "act_item_id", false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		#endregion
		public B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED()
		{
		}
		public int act_item_id
		{
			get
			{
				// Value throws InvalidOperationException if act_item_id was never assigned, so set
				// it before reading.
				return this._act_item_id.Value;
			}
			set
			{
				this._act_item_id = new int?(value);
			}
		}
	}
}
