/*
 * Carries two Hashtables, the reach data and their update times, each stored by reference and null
 * until assigned. GetPBMsgInfo builds the descriptor on first use, registering the two tables as
 * fields 1 and 2 with matching arguments, then returns the cached object.
 */
using System.Collections;
using PBBase;
namespace PackOpeActivity
{
	public class M2C_OPE_ACTIVITY_IN_REACH_INFO : IPBData
	{
		#region PBData
		private static CPBMessageInfo gs_PBMsgInfo;
		private Hashtable _reach_infos;
		private Hashtable _reach_uptimes;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackOpeActivity";
				gs_PBMsgInfo.strMsgName = "M2C_OPE_ACTIVITY_IN_REACH_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_OPE_ACTIVITY_IN_REACH_INFO);
				// Both fields use the same constructor arguments as the Hashtable field in
				// ChReachOpeActItem.
				CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "reach_infos", false, true, null, typeof(Hashtable), 12, true, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new CPBFieldInfo(2, "reach_uptimes", false, true, null, typeof(Hashtable), 12, true, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		#endregion
		public M2C_OPE_ACTIVITY_IN_REACH_INFO()
		{
		}
		public Hashtable reach_infos
		{
			get
			{
				return this._reach_infos;
			}
			set
			{
				this._reach_infos = value;
			}
		}
		public Hashtable reach_uptimes
		{
			get
			{
				return this._reach_uptimes;
			}
			set
			{
				this._reach_uptimes = value;
			}
		}
	}
}
