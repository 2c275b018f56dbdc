/*
 * Declares the PackLuckGoddess messages: an info request and a reward request, both without
 * fields, an info response with int bout_id and exp, and RewardedInfo, which pairs a bout_id with
 * rewarded_cid and rewarded_nick. Every class builds its CPBMessageInfo lazily in GetPBMsgInfo. It
 * adds field descriptors in field-number order before calling AddFldInfoFinished, and each class
 * caches the result in its own static gs_PBMsgInfo.
 */
using System;
using PBBase;
namespace PackLuckGoddess
{
	#region Request
	public class C2B_OPEACT_LUCK_GODDESS_INFO_GET:IPBData
	{
		public   static  CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo retPBInfo;
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2B_OPEACT_LUCK_GODDESS_INFO_GET";
				gs_PBMsgInfo.strPkgName = "PackLuckGoddess";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPEACT_LUCK_GODDESS_INFO_GET);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			retPBInfo = gs_PBMsgInfo;
			return retPBInfo;
		}
		static CPBMessageInfo gs_PBMsgInfo;
	}
	#endregion

	#region Response
	public class B2C_OPEACT_LUCK_GODDESS_INFO_GET:IPBData
	{
		
		
		public   static  CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo tmpFldInfo;
			CPBMessageInfo retPBInfo;
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "B2C_OPEACT_LUCK_GODDESS_INFO_GET";
				gs_PBMsgInfo.strPkgName = "PackLuckGoddess";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPEACT_LUCK_GODDESS_INFO_GET);
				tmpFldInfo = new CPBFieldInfo(1, "bout_id",  false, false, null, typeof(int), 12,  false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo(2, "exp",  false, false, null, typeof(int), 12,  false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			retPBInfo = gs_PBMsgInfo;
			return retPBInfo;
		}
		static CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int>   _bout_id;
		
		public int bout_id
		{
			// Like exp, bout_id must be assigned before it is read, because an unset value makes
			// the getter throw InvalidOperationException.
			get{ return _bout_id.Value;}
			set{ _bout_id =value;}
		}
		
		private System.Nullable<int>   _exp;
		
		public int exp
		{
			get{ return _exp.Value;}
			set{ _exp =value;}
		}
		
	}
	/// <summary>
	/// RewardedInfo has no C2B/B2C prefix, unlike the request and response classes around it. It
	/// registers its own descriptor under the same package name.
	/// </summary>
	public class RewardedInfo:IPBData
	{
		
		
		public   static  CPBMessageInfo GetPBMsgInfo()
		{
			CPBFieldInfo tmpFldInfo;
			CPBMessageInfo retPBInfo;
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "RewardedInfo";
				gs_PBMsgInfo.strPkgName = "PackLuckGoddess";
				gs_PBMsgInfo.tpCreateMsg = typeof(RewardedInfo);
				tmpFldInfo = new CPBFieldInfo(1, "bout_id",  false, false, null, typeof(int), 12,  false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
				// The fourth constructor argument is true only for rewarded_cid and rewarded_nick.
				// These are the two fields whose properties return null when unset instead of
				// throwing.
				tmpFldInfo = new CPBFieldInfo(2, "rewarded_cid",  false, true, null, typeof(int), 12,  false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo(3, "rewarded_nick",  false, true, null, typeof(string), 20,  false, false);
				gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			retPBInfo = gs_PBMsgInfo;
			return retPBInfo;
		}
		static CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int>   _bout_id;
		
		public int bout_id
		{
			get{ return _bout_id.Value;}
			set{ _bout_id =value;}
		}
		
		private System.Nullable<int>   _rewarded_cid;
		
		/// <summary>
		/// Unlike bout_id, this property exposes the nullable itself. Callers get null for an unset
		/// cid and must check HasValue before using the number.
		/// </summary>
		public System.Nullable<int>   rewarded_cid
		{
			get{ return _rewarded_cid;}
			set{ _rewarded_cid =value;}
		}
		
		private string   _rewarded_nick;
		
		/// <summary>
		/// A plain string with no default, so it stays null until assigned.
		/// </summary>
		public string   rewarded_nick
		{
			get{ return _rewarded_nick;}
			set{ _rewarded_nick =value;}
		}
		
	}
	#endregion

	#region Request
	/// <summary>
	/// Like the info request, the reward request has no fields and registers only its names and
	/// type.
	/// </summary>
	public class C2B_OPEACT_LUCK_GODDESS_REWARD_GET:IPBData
	{
		public   static  CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo retPBInfo;
			if(gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2B_OPEACT_LUCK_GODDESS_REWARD_GET";
				gs_PBMsgInfo.strPkgName = "PackLuckGoddess";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPEACT_LUCK_GODDESS_REWARD_GET);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			retPBInfo = gs_PBMsgInfo;
			return retPBInfo;
		}
		static CPBMessageInfo gs_PBMsgInfo;
	}
	#endregion
}
