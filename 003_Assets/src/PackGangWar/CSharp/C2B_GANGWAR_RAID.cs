/*
 * Describes a GangWar message with two ints, war_id and raid_times, which are registered in that
 * order with the leading numbers 1 and 2. GetPBMsgInfo builds this metadata once, on its first
 * call, and returns the cached copy on later calls.
 */
using PBBase;

#pragma warning disable 1591

namespace PackGangWar
{
	public class C2B_GANGWAR_RAID : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public C2B_GANGWAR_RAID()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2B_GANGWAR_RAID";
				gs_PBMsgInfo.strPkgName = "GangWar";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANGWAR_RAID);
				PBBase.CPBFieldInfo fldInfo = null;
				fldInfo = new PBBase.CPBFieldInfo(1, "war_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, "raid_times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
				return gs_PBMsgInfo;
			}
			else
			{
				return gs_PBMsgInfo;
			}
		}
		public int war_id
		{
			get { return this._war_id.Value; }
			set { this._war_id = value; }
		}
		/// <summary>
		/// Both backing fields are int? and start null. Each getter reads .Value, so reading either
		/// property before it is set throws InvalidOperationException.
		/// </summary>
		private int? _war_id = null;
		public int raid_times
		{
			get { return this._raid_times.Value; }
			set { this._raid_times = value; }
		}
		private int? _raid_times = null;
	}
}
#pragma warning restore 1591
