namespace PackDailyTask {
using System;
using PBBase;
using System.Runtime.CompilerServices;

	public class C2M_DAILY_TASK_FINISH : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo() { if ((gs_PBMsgInfo == null)) {
		gs_PBMsgInfo = (new PBBase.CPBMessageInfo());
		gs_PBMsgInfo.tpCreateMsg = typeof(C2M_DAILY_TASK_FINISH);
		gs_PBMsgInfo.strPkgName = "map";
		gs_PBMsgInfo.strMsgName = "C2M_DAILY_TASK_FINISH";
		{
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		gs_PBMsgInfo.AddFldInfoFinished();
		} // if
		return gs_PBMsgInfo; }  // GetPBMsgInfo

		#region Message Prop
		#region id
		private System.Nullable<int> _id = null;
		public int id {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			return _id.Value;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _id = value; }
		}  // id
		#endregion // id
		#endregion // Message Prop
	} // class C2M_DAILY_TASK_FINISH
} // namespace
