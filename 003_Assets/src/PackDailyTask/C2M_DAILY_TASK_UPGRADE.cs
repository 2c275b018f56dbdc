namespace PackDailyTask {
using PBBase;
using System.Runtime.CompilerServices;

	public class C2M_DAILY_TASK_UPGRADE : PBBase.IPBData {
		/// <summary>
		/// Message description shared by every instance; it stays null until the first GetPBMsgInfo
		/// call builds it.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo() { if ((gs_PBMsgInfo == null)) {
		gs_PBMsgInfo = (new PBBase.CPBMessageInfo());
		gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DAILY_TASK_UPGRADE);
		gs_PBMsgInfo.strPkgName = "map";
		gs_PBMsgInfo.strMsgName = "C2M_DAILY_TASK_UPGRADE";
		// No fields are added before this call, so the message is described with no fields.
		gs_PBMsgInfo.AddFldInfoFinished();
		} // if
		return gs_PBMsgInfo; }  // GetPBMsgInfo
	} // class C2M_DAILY_TASK_UPGRADE
} // namespace
