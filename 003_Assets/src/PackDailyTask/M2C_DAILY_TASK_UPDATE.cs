namespace PackDailyTask {
using System;
using PBBase;
using System.Runtime.CompilerServices;

	public class M2C_DAILY_TASK_UPDATE : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo() { if ((gs_PBMsgInfo == null)) {
		gs_PBMsgInfo = (new PBBase.CPBMessageInfo());
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DAILY_TASK_UPDATE);
		gs_PBMsgInfo.strPkgName = "map";
		gs_PBMsgInfo.strMsgName = "M2C_DAILY_TASK_UPDATE";
		{
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(1, "task", false, true, dailyTaskInfo.GetPBMsgInfo(), typeof(dailyTaskInfo), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		{
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(2, "fin_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		{
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(3, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		gs_PBMsgInfo.AddFldInfoFinished();
		} // if
		return gs_PBMsgInfo; }  // GetPBMsgInfo

		#region Message Prop
		#region task
		private dailyTaskInfo _task = null;
		public dailyTaskInfo task {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			return _task;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _task = value; }
		}  // task
		#endregion // task
		#region fin_num
		private System.Nullable<int> _fin_num = null;
		public int fin_num {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			return _fin_num.Value;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _fin_num = value; }
		}  // fin_num
		#endregion // fin_num
		#region score
		private System.Nullable<int> _score = null;
		public int score {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			return _score.Value;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _score = value; }
		}  // score
		#endregion // score
		#endregion // Message Prop
	} // class M2C_DAILY_TASK_UPDATE
} // namespace
