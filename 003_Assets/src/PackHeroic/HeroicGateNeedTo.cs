/*
 * Carries one message of gate state, a nested RewardInfo and an optional seed and flag, and
 * describes its six fields to PBBase through a CPBMessageInfo that is built on first request and
 * cached in a static field. The entry for reward_info takes its info from RewardInfo.GetPBMsgInfo,
 * so building this message info also builds RewardInfo's.
 */
namespace PackHeroic
{
	public class HeroicGateNeedTo : PBBase.IPBData
	{
		public HeroicGateNeedTo() {}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Unset until assigned; the int getter reads .Value, so reading cur_gateid, status or
		/// notfree_count before setting them throws InvalidOperationException.
		/// </summary>
		private int? _cur_gateid;
		public int cur_gateid
		{
			get { return _cur_gateid.Value; }
			set { _cur_gateid = value; }
		}
		private int? _status;
		public int status
		{
			get { return _status.Value; }
			set { _status = value; }
		}
		private RewardInfo _reward_info;
		public RewardInfo reward_info
		{
			get { return _reward_info; }
			set { _reward_info = value; }
		}
		private int? _notfree_count;
		public int notfree_count
		{
			get { return _notfree_count.Value; }
			set { _notfree_count = value; }
		}
		private int? _reward_seed;
		/// <summary>
		/// Exposed as int?, unlike the fields above, so an unset seed reads as null instead of
		/// throwing; it is registered with the fourth constructor argument true, as are reward_info
		/// and is_prepassed.
		/// </summary>
		public int? reward_seed
		{
			get { return _reward_seed; }
			set { _reward_seed = value; }
		}
		private bool? _is_prepassed;
		public bool? is_prepassed
		{
			get { return _is_prepassed; }
			set { _is_prepassed = value; }
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Only the first call builds the info; later calls return the same cached object and
			// register no further fields.
			if (HeroicGateNeedTo.gs_PBMsgInfo == null) {
				HeroicGateNeedTo.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// set message info
				HeroicGateNeedTo.gs_PBMsgInfo.tpCreateMsg = typeof(HeroicGateNeedTo);
				HeroicGateNeedTo.gs_PBMsgInfo.strMsgName = "HeroicGateNeedTo";
				HeroicGateNeedTo.gs_PBMsgInfo.strPkgName = "PackHeroic";
				// add fields
				PBBase.CPBFieldInfo fldInfo;
				fldInfo = new PBBase.CPBFieldInfo(1, "cur_gateid", false, false, null, typeof(int), 12, false, false);
				HeroicGateNeedTo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, "status", false, false, null, typeof(int), 12, false, false);
				HeroicGateNeedTo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(3, "reward_info", false, true, RewardInfo.GetPBMsgInfo(), typeof(RewardInfo), 21, false, false);
				HeroicGateNeedTo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(4, "notfree_count", false, false, null, typeof(int), 12, false, false);
				HeroicGateNeedTo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(5, "reward_seed", false, true, null, typeof(int), 12, false, false);
				HeroicGateNeedTo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(6, "is_prepassed", false, true, null, typeof(bool), 17, false, false);
				HeroicGateNeedTo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				HeroicGateNeedTo.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return HeroicGateNeedTo.gs_PBMsgInfo;
		}
	}
}
