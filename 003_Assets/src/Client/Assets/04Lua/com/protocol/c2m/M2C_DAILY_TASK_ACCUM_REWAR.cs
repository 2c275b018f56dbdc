/*
 * Describes a map-to-client message with one int32 field, "type". It has the same layout as
 * C2M_DAILY_TASK_ACCUM_REWAR but is registered under its own name and class, and its descriptor is
 * built on the first GetPBMsgInfo call and cached.
 */
namespace PackDailyTask {
using System;
using PBBase;
using System.Runtime.CompilerServices;

	public class M2C_DAILY_TASK_ACCUM_REWAR : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PBBase.CPBMessageInfo GetPBMsgInfo() { if ((gs_PBMsgInfo == null)) {
		gs_PBMsgInfo = (new PBBase.CPBMessageInfo());
		gs_PBMsgInfo.tpCreateMsg = typeof(M2C_DAILY_TASK_ACCUM_REWAR);
		gs_PBMsgInfo.strPkgName = "map";
		gs_PBMsgInfo.strMsgName = "M2C_DAILY_TASK_ACCUM_REWAR";
		{
			// Field number 1 is the tag the value is written and read under, so changing it
			// changes where "type" is found.
			PBBase.CPBFieldInfo oFieldInfo = (new PBBase.CPBFieldInfo(1, "type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
			gs_PBMsgInfo.AddFldInfo(oFieldInfo);
		}
		gs_PBMsgInfo.AddFldInfoFinished();
		} // if
		return gs_PBMsgInfo; }  // GetPBMsgInfo

		#region Message Prop
		#region type
		private System.Nullable<int> _type = null;
		public int type {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
			// Reading type before it is set throws InvalidOperationException.
			return _type.Value;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _type = value; }
		}  // type
		#endregion // type
		#endregion // Message Prop
	} // class M2C_DAILY_TASK_ACCUM_REWAR
} // namespace
