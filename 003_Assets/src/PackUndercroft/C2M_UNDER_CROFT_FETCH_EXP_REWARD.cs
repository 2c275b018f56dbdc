/*
 * Describes a message type that carries no fields. GetPBMsgInfo builds its descriptor on the first
 * call, stores it in gs_PBMsgInfo and returns that same cached instance on every later call.
 */
namespace PackUndercroft
{
	public class C2M_UNDER_CROFT_FETCH_EXP_REWARD : PBBase.IPBData
	{
		public C2M_UNDER_CROFT_FETCH_EXP_REWARD()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = C2M_UNDER_CROFT_FETCH_EXP_REWARD.gs_PBMsgInfo == null;
			if (flag)
			{
				C2M_UNDER_CROFT_FETCH_EXP_REWARD.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2M_UNDER_CROFT_FETCH_EXP_REWARD.gs_PBMsgInfo.strPkgName = "PackUndercroft";
				C2M_UNDER_CROFT_FETCH_EXP_REWARD.gs_PBMsgInfo.strMsgName = "C2M_UNDER_CROFT_FETCH_EXP_REWARD";
				C2M_UNDER_CROFT_FETCH_EXP_REWARD.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_UNDER_CROFT_FETCH_EXP_REWARD);
				// No AddFldInfo call comes before this, so the descriptor is closed with zero
				// fields registered.
				C2M_UNDER_CROFT_FETCH_EXP_REWARD.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_UNDER_CROFT_FETCH_EXP_REWARD.gs_PBMsgInfo;
		}

		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
	}
}
