namespace PackDailyTask {
using System;
using PBBase;
using System.Runtime.CompilerServices;

	public class M2C_DAILY_TASK_UPGRADE : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo() { if ((gs_PBMsgInfo == null)) {
		gs_PBMsgInfo = (new PBBase.CPBMessageInfo());
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DAILY_TASK_UPGRADE);
		gs_PBMsgInfo.strPkgName = "map";
		gs_PBMsgInfo.strMsgName = "M2C_DAILY_TASK_UPGRADE";
		gs_PBMsgInfo.AddFldInfoFinished();
		} // if
		return gs_PBMsgInfo; }  // GetPBMsgInfo

	} // class M2C_DAILY_TASK_UPGRADE
} // namespace
