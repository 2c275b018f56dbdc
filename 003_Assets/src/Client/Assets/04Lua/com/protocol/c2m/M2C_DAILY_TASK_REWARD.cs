/*
 * Describes a map-to-client message with an int id, a nested dailyTaskInfo new_task and an int
 * score. GetPBMsgInfo builds the descriptor on the first call, fetching dailyTaskInfo's descriptor
 * for field 2, and caches it. The id and score getters throw until set, while new_task reads as
 * null.
 */
namespace PackDailyTask {
using System;
using PBBase;
using System.Runtime.CompilerServices;

	public class M2C_DAILY_TASK_REWARD : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo() { if ((gs_PBMsgInfo == null)) {
		gs_PBMsgInfo = (new PBBase.CPBMessageInfo());
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DAILY_TASK_REWARD);
		gs_PBMsgInfo.strPkgName = "map";
		gs_PBMsgInfo.strMsgName = "M2C_DAILY_TASK_REWARD";
		{
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		{
			// new_task carries the nested descriptor and is registered with the second flag true,
			// the same flags that sort_id and dmx use in M2C_DAILY_TASK_GET_INFO.
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(2, "new_task", false, true, dailyTaskInfo.GetPBMsgInfo(), typeof(dailyTaskInfo), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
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
		#region new_task
		/// <summary>
		/// Stays null when never assigned.
		/// </summary>
		private dailyTaskInfo _new_task = null;
		public dailyTaskInfo new_task {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			return _new_task;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _new_task = value; }
		}  // new_task
		#endregion // new_task
		#region score
		private System.Nullable<int> _score = null;
		public int score {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			// Throws InvalidOperationException when score was never set, as the id getter does.
			return _score.Value;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _score = value; }
		}  // score
		#endregion // score
		#endregion // Message Prop
	} // class M2C_DAILY_TASK_REWARD
} // namespace
