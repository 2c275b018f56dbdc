/*
 * Builds one message descriptor on the first call, filling in its package, its name and this class
 * as its type, then returns that cached object.
 */
using PBBase;

namespace PackDoubleAward
{
	public class M2C_DOUBLE_AWARD_OP : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Once the descriptor is set it is never cleared, so the setup below runs only on the
			// first call.
			bool flag = M2C_DOUBLE_AWARD_OP.gs_PBMsgInfo == null;
			if (flag)
			{
				M2C_DOUBLE_AWARD_OP.gs_PBMsgInfo = new CPBMessageInfo();
				M2C_DOUBLE_AWARD_OP.gs_PBMsgInfo.strPkgName = "PackDoubleAward";
				M2C_DOUBLE_AWARD_OP.gs_PBMsgInfo.strMsgName = "M2C_DOUBLE_AWARD_OP";
				M2C_DOUBLE_AWARD_OP.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DOUBLE_AWARD_OP);
				M2C_DOUBLE_AWARD_OP.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return M2C_DOUBLE_AWARD_OP.gs_PBMsgInfo;
		}
	}
}
