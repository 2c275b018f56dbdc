/*
 * Describes a GangWar message whose only field is a list of ints named boos_trigger_hours,
 * registered with typeof(List<int>) and element type PBDT_INT32. The metadata is created on the
 * first GetPBMsgInfo call and reused afterwards.
 */
using System.Collections.Generic;
using PBBase;

#pragma warning disable 1591

namespace PackGangWar
{
	public class C2B_GANGWAR_SET_TRIGGER_BOSS_TIME : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public C2B_GANGWAR_SET_TRIGGER_BOSS_TIME()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2B_GANGWAR_SET_TRIGGER_BOSS_TIME";
				gs_PBMsgInfo.strPkgName = "GangWar";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANGWAR_SET_TRIGGER_BOSS_TIME);
				PBBase.CPBFieldInfo fldInfo = null;
				fldInfo = new PBBase.CPBFieldInfo(1, "boos_trigger_hours", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
				return gs_PBMsgInfo;
			}
			else
			{
				return gs_PBMsgInfo;
			}
		}
		public List<int> boos_trigger_hours
		{
			get { return this._boos_trigger_hours; }
			set { this._boos_trigger_hours = value; }
		}
		/// <summary>
		/// Initialised to an empty list, so a new message can be filled with Add directly;
		/// assigning through the setter replaces the whole list, including with null.
		/// </summary>
		private List<int> _boos_trigger_hours = new List<int>();
	}
}
#pragma warning restore 1591
