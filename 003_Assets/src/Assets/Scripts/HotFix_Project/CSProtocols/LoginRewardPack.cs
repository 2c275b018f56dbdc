/*
 * Defines the login reward exchange in PackLoginReward: a field-less info request, a reply with
 * the login day count and the list of days already rewarded, and an accept request that names one
 * login day. Each class caches one static descriptor, built on its first GetPBMsgInfo call. Fields
 * are added in tag order before AddFldInfoFinished closes the descriptor. Nullable backing fields
 * let an unset scalar differ from zero.
 */
using System.Collections.Generic;
namespace PackLoginReward {
	public class C2M_LOGIN_REWARD_GET_INFO : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2M_LOGIN_REWARD_GET_INFO() {}
		
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackLoginReward";
				gs_PBMsgInfo.strMsgName = "C2M_LOGIN_REWARD_GET_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LOGIN_REWARD_GET_INFO);
				// With no fields to add, the descriptor goes straight from its names and type to
				// AddFldInfoFinished.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		
	}
	
	public class M2C_LOGIN_REWARD_GET_INFO : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _login_days = null;
		/// <summary>
		/// Starts null rather than empty, so code reading got_reward_days must allow for a null
		/// list.
		/// </summary>
		private List<int> _got_reward_days;
		public M2C_LOGIN_REWARD_GET_INFO() {}
		
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackLoginReward";
				gs_PBMsgInfo.strMsgName = "M2C_LOGIN_REWARD_GET_INFO";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LOGIN_REWARD_GET_INFO);
				
				fieldInfo = new PBBase.CPBFieldInfo(1, "login_days", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				
				// Tag 2 holds repeated int32 values and passes true for both flags, like
				// dead_aoi_ids in PackLinwei.
				fieldInfo = new PBBase.CPBFieldInfo(2, "got_reward_days", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		

		public int login_days {
			// Reading before login_days is set throws InvalidOperationException, because
			// _login_days starts null.
			get { return _login_days.Value; }
			set { _login_days = value; }
		}
		public List<int> got_reward_days {
			get { return _got_reward_days; }
			set { _got_reward_days = value; }
		}
	}
	
	public class C2M_LOGIN_REWARD_ACCEPT : PBBase.IPBData {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _login_days = null;
		public C2M_LOGIN_REWARD_ACCEPT() {}
		
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			PBBase.CPBFieldInfo fieldInfo = null;
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackLoginReward";
				gs_PBMsgInfo.strMsgName = "C2M_LOGIN_REWARD_ACCEPT";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LOGIN_REWARD_ACCEPT);
				
				// Uses the same tag 1 and name login_days as the reply, but this descriptor is
				// separate and cached in this class alone.
				fieldInfo = new PBBase.CPBFieldInfo(1, "login_days", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fieldInfo);
				
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		

		public int login_days {
			get { return _login_days.Value; }
			set { _login_days = value; }
		}
	}
	
}
