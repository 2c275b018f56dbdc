namespace PackDailyTask {
using System;
using PBBase;
using System.Runtime.CompilerServices;

	public class M2C_DAILY_TASK_QUICK_FIN : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo() { if ((gs_PBMsgInfo == null)) {
		gs_PBMsgInfo = (new PBBase.CPBMessageInfo());
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DAILY_TASK_QUICK_FIN);
		gs_PBMsgInfo.strPkgName = "map";
		gs_PBMsgInfo.strMsgName = "M2C_DAILY_TASK_QUICK_FIN";
		gs_PBMsgInfo.AddFldInfoFinished();
		} // if
		return gs_PBMsgInfo; }  // GetPBMsgInfo

	} // class M2C_DAILY_TASK_QUICK_FIN
} // namespace
