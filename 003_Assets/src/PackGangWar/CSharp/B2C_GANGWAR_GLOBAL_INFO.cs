/*
 * Describes a GangWar package message that carries one nested GangWarGlobal, a nullable bool and a
 * list of ints, and builds its field metadata on demand. GetPBMsgInfo fills a static
 * CPBMessageInfo on its first call and returns that same cached object on every later call, so all
 * callers share one description.
 */
using System.Collections.Generic;
using PBBase;

#pragma warning disable 1591

namespace PackGangWar
{
	public class B2C_GANGWAR_GLOBAL_INFO : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public B2C_GANGWAR_GLOBAL_INFO()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "B2C_GANGWAR_GLOBAL_INFO";
				gs_PBMsgInfo.strPkgName = "GangWar";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANGWAR_GLOBAL_INFO);
				PBBase.CPBFieldInfo fldInfo = null;
				// Building this entry calls GangWarGlobal.GetPBMsgInfo, so the nested type's
				// metadata is created and cached first if it does not exist yet.
				fldInfo = new PBBase.CPBFieldInfo(1, "all_wars", false, false, GangWarGlobal.GetPBMsgInfo(), typeof(GangWarGlobal), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, "boss_opened", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(3, "boos_trigger_hours", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Runs after the last AddFldInfo, once all three fields are registered.
				gs_PBMsgInfo.AddFldInfoFinished();
				return gs_PBMsgInfo;
			}
			else
			{
				return gs_PBMsgInfo;
			}
		}
		public GangWarGlobal all_wars
		{
			get { return this._all_wars; }
			set { this._all_wars = value; }
		}
		private GangWarGlobal _all_wars = null;
		public bool? boss_opened
		{
			get { return this._boss_opened; }
			set { this._boss_opened = value; }
		}
		/// <summary>
		/// Stays null until assigned.
		/// </summary>
		private bool? _boss_opened = null;
		public List<int> boos_trigger_hours
		{
			get { return this._boos_trigger_hours; }
			set { this._boos_trigger_hours = value; }
		}
		/// <summary>
		/// Starts as an empty list rather than null, so items can be added straight away; the
		/// setter can still store null.
		/// </summary>
		private List<int> _boos_trigger_hours = new List<int>();
	}
}
#pragma warning restore 1591
