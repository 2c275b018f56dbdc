/*
 * Holds one gate entry (a gate type, a current gate id and an optional pass-all flag) and builds
 * its three-field CPBMessageInfo lazily, caching it; HeroicRank uses this info to describe the
 * elements of its cur_gates list.
 */
namespace PackHeroic
{
	public class HeroicInfo : PBBase.IPBData
	{
		public HeroicInfo() {}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _gate_type;
		public int gate_type
		{
			// Throws InvalidOperationException if gate_type was never set, as does cur_gateid;
			// is_passall returns null instead.
			get { return _gate_type.Value; }
			set { _gate_type = value; }
		}
		private int? _cur_gateid;
		public int cur_gateid
		{
			get { return _cur_gateid.Value; }
			set { _cur_gateid = value; }
		}
		private bool? _is_passall;
		public bool? is_passall
		{
			get { return _is_passall; }
			set { _is_passall = value; }
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (HeroicInfo.gs_PBMsgInfo == null) {
				HeroicInfo.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// set message info
				HeroicInfo.gs_PBMsgInfo.tpCreateMsg = typeof(HeroicInfo);
				HeroicInfo.gs_PBMsgInfo.strMsgName = "HeroicInfo";
				HeroicInfo.gs_PBMsgInfo.strPkgName = "PackHeroic";
				// add fields
				PBBase.CPBFieldInfo fldInfo;
				fldInfo = new PBBase.CPBFieldInfo(1, "gate_type", false, false, null, typeof(int), 12, false, false);
				HeroicInfo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, "cur_gateid", false, false, null, typeof(int), 12, false, false);
				HeroicInfo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Only this bool? field gets true for the fourth argument, matching the one
				// property here that can read as null.
				fldInfo = new PBBase.CPBFieldInfo(3, "is_passall", false, true, null, typeof(bool), 17, false, false);
				HeroicInfo.gs_PBMsgInfo.AddFldInfo(fldInfo);
				HeroicInfo.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return HeroicInfo.gs_PBMsgInfo;
		}
	}
}
