/*
 * Holds two lists of PackRedGodd.EquipIdNum and two lists of ints, split into free and notfree
 * pairs, and builds a CPBMessageInfo for them lazily, caching it; HeroicGateNeedTo embeds this
 * type as reward_info.
 */
namespace PackHeroic
{
	public class RewardInfo : PBBase.IPBData
	{
		public RewardInfo() {}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Each list here starts null because the constructor creates none; reading one before
		/// assignment yields null, not an empty list.
		/// </summary>
		private global::System.Collections.Generic.List<PackRedGodd.EquipIdNum> _free_rewards;
		public global::System.Collections.Generic.List<PackRedGodd.EquipIdNum> free_rewards
		{
			get { return _free_rewards; }
			set { _free_rewards = value; }
		}
		private global::System.Collections.Generic.List<PackRedGodd.EquipIdNum> _notfree_rewards;
		public global::System.Collections.Generic.List<PackRedGodd.EquipIdNum> notfree_rewards
		{
			get { return _notfree_rewards; }
			set { _notfree_rewards = value; }
		}
		private global::System.Collections.Generic.List<int> _free_pos;
		public global::System.Collections.Generic.List<int> free_pos
		{
			get { return _free_pos; }
			set { _free_pos = value; }
		}
		private global::System.Collections.Generic.List<int> _notfree_pos;
		public global::System.Collections.Generic.List<int> notfree_pos
		{
			get { return _notfree_pos; }
			set { _notfree_pos = value; }
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (RewardInfo.gs_PBMsgInfo == null) {
				RewardInfo.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// set message info
				RewardInfo.gs_PBMsgInfo.tpCreateMsg = typeof(RewardInfo);
				RewardInfo.gs_PBMsgInfo.strMsgName = "RewardInfo";
				RewardInfo.gs_PBMsgInfo.strPkgName = "PackHeroic";
				// add fields
				PBBase.CPBFieldInfo fldInfo;
				// Both reward lists take their nested info from
				// PackRedGodd.EquipIdNum.GetPBMsgInfo, so that type's info is obtained during this
				// registration.
				fldInfo = new PBBase.CPBFieldInfo(1, "free_rewards", true, true, PackRedGodd.EquipIdNum.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<PackRedGodd.EquipIdNum>), 21, false, false);
				RewardInfo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, "notfree_rewards", true, true, PackRedGodd.EquipIdNum.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<PackRedGodd.EquipIdNum>), 21, false, false);
				RewardInfo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				// The int lists pass null for nested info and use the same numeric code as the
				// plain int fields in the other classes. They keep the third argument true, which
				// marks every List field in these files.
				fldInfo = new PBBase.CPBFieldInfo(3, "free_pos", true, true, null, typeof(global::System.Collections.Generic.List<int>), 12, false, false);
				RewardInfo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(4, "notfree_pos", true, true, null, typeof(global::System.Collections.Generic.List<int>), 12, false, false);
				RewardInfo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				RewardInfo.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return RewardInfo.gs_PBMsgInfo;
		}
	}
}
