/*
 * Describes the map-to-client daily task info message: nine numbered fields, next_refresh_time
 * through dmx, registered in field-number order in one cached CPBMessageInfo. Building it also
 * calls GetPBMsgInfo on dailyTaskInfo and damaoxianInfo, so their descriptors exist before this
 * one is finished. The scalar properties other than sort_id use nullable backing fields, and their
 * getters throw until a value is set. The list properties, the message properties and sort_id
 * return null when unset.
 */
namespace PackDailyTask {
using System;
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;

	public class M2C_DAILY_TASK_GET_INFO : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo() { if ((gs_PBMsgInfo == null)) {
		gs_PBMsgInfo = (new PBBase.CPBMessageInfo());
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DAILY_TASK_GET_INFO);
		gs_PBMsgInfo.strPkgName = "map";
		gs_PBMsgInfo.strMsgName = "M2C_DAILY_TASK_GET_INFO";
		{
			// next_refresh_time is the only field registered as uint32, which matches its uint
			// property.
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(1, "next_refresh_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		{
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(2, "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		{
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(3, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		{
			// Both list fields pass true for the first two flags. The nested dailyTaskInfo
			// descriptor is passed here so the layout of each element is known.
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(4, "visible_tasks", true, true, dailyTaskInfo.GetPBMsgInfo(), typeof(System.Collections.Generic.List<dailyTaskInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		{
			// accum_rewarded_list repeats plain int32 values, so no nested descriptor is passed.
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(5, "accum_rewarded_list", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		{
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(6, "fin_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		{
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(7, "task_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		{
			// sort_id is registered with the second flag true, as the message fields are. Unlike
			// the other int fields, its property exposes the Nullable itself.
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(8, "sort_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		{
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(9, "dmx", false, true, damaoxianInfo.GetPBMsgInfo(), typeof(damaoxianInfo), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		gs_PBMsgInfo.AddFldInfoFinished();
		} // if
		return gs_PBMsgInfo; }  // GetPBMsgInfo

		#region Message Prop
		#region next_refresh_time
		private System.Nullable<uint> _next_refresh_time = null;
		public uint next_refresh_time {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			// Value throws InvalidOperationException if the field was never assigned; the same
			// holds for level, score, fin_num and task_num.
			return _next_refresh_time.Value;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _next_refresh_time = value; }
		}  // next_refresh_time
		#endregion // next_refresh_time
		#region level
		private System.Nullable<int> _level = null;
		public int level {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			return _level.Value;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _level = value; }
		}  // level
		#endregion // level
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
		#region visible_tasks
		/// <summary>
		/// Starts as null. The getter returns the list itself, so a caller that adds to it changes
		/// this message.
		/// </summary>
		private System.Collections.Generic.List<dailyTaskInfo> _visible_tasks = null;
		public System.Collections.Generic.List<dailyTaskInfo> visible_tasks {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			return _visible_tasks;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _visible_tasks = value; }
		}  // visible_tasks
		#endregion // visible_tasks
		#region accum_rewarded_list
		private System.Collections.Generic.List<int> _accum_rewarded_list = null;
		public System.Collections.Generic.List<int> accum_rewarded_list {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			return _accum_rewarded_list;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _accum_rewarded_list = value; }
		}  // accum_rewarded_list
		#endregion // accum_rewarded_list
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
		#region task_num
		private System.Nullable<int> _task_num = null;
		public int task_num {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			return _task_num.Value;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _task_num = value; }
		}  // task_num
		#endregion // task_num
		#region sort_id
		private System.Nullable<int> _sort_id = null;
		/// <summary>
		/// Returning the Nullable lets callers check HasValue instead of catching an exception when
		/// sort_id was not set.
		/// </summary>
		public System.Nullable<int> sort_id {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			return _sort_id;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _sort_id = value; }
		}  // sort_id
		#endregion // sort_id
		#region dmx
		/// <summary>
		/// Null until assigned; the getter returns the stored reference.
		/// </summary>
		private damaoxianInfo _dmx = null;
		public damaoxianInfo dmx {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			return _dmx;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _dmx = value; }
		}  // dmx
		#endregion // dmx
		#endregion // Message Prop
	} // class M2C_DAILY_TASK_GET_INFO
} // namespace
