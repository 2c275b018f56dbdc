/*
 * Builds the message descriptor for this type on the first call only, then returns the same cached
 * instance on every later call.
 */
using PBBase;

namespace PackDoubleAward
{
	public class C2M_DOUBLE_AWARD_GET : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = C2M_DOUBLE_AWARD_GET.gs_PBMsgInfo == null;
			if (flag)
			{
				C2M_DOUBLE_AWARD_GET.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_DOUBLE_AWARD_GET.gs_PBMsgInfo.strPkgName = "PackDoubleAward";
				C2M_DOUBLE_AWARD_GET.gs_PBMsgInfo.strMsgName = "C2M_DOUBLE_AWARD_GET";
				C2M_DOUBLE_AWARD_GET.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DOUBLE_AWARD_GET);
				// No field info is added before this call, so the finished descriptor holds only
				// the package name, the message name and the type.
				C2M_DOUBLE_AWARD_GET.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_DOUBLE_AWARD_GET.gs_PBMsgInfo;
		}
	}
}
