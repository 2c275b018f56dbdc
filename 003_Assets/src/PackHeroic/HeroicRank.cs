/*
 * Holds one ranking row: a rank, an id, a nickname, a byte prof value, optional gang data, a list
 * of HeroicInfo gate entries and two further ints. GetPBMsgInfo registers the ten fields, numbered
 * 1 to 10 in declaration order, once and caches the result. The cur_gates entry calls
 * HeroicInfo.GetPBMsgInfo, so that element type is described first.
 */
namespace PackHeroic
{
	public class HeroicRank : PBBase.IPBData
	{
		public HeroicRank() {}
		
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _rank;
		public int rank
		{
			// rank, cid, prof, max_gate and compare_pre all read through .Value and throw
			// InvalidOperationException when left unset; the three gang fields return null
			// instead.
			get { return _rank.Value; }
			set { _rank = value; }
		}
		private int? _cid;
		public int cid
		{
			get { return _cid.Value; }
			set { _cid = value; }
		}
		private string _nick;
		public string nick
		{
			get { return _nick; }
			set { _nick = value; }
		}
		private byte? _prof;
		public byte prof
		{
			get { return _prof.Value; }
			set { _prof = value; }
		}
		private int? _gang_id;
		public int? gang_id
		{
			get { return _gang_id; }
			set { _gang_id = value; }
		}
		private string _gang_title;
		public string gang_title
		{
			get { return _gang_title; }
			set { _gang_title = value; }
		}
		private int? _gang_badge_id;
		public int? gang_badge_id
		{
			get { return _gang_badge_id; }
			set { _gang_badge_id = value; }
		}
		/// <summary>
		/// Starts null because the constructor creates no list; a caller must assign one before
		/// adding entries.
		/// </summary>
		private global::System.Collections.Generic.List<HeroicInfo> _cur_gates;
		public global::System.Collections.Generic.List<HeroicInfo> cur_gates
		{
			get { return _cur_gates; }
			set { _cur_gates = value; }
		}
		private int? _max_gate;
		public int max_gate
		{
			get { return _max_gate.Value; }
			set { _max_gate = value; }
		}
		private int? _compare_pre;
		public int compare_pre
		{
			get { return _compare_pre.Value; }
			set { _compare_pre = value; }
		}
		
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (HeroicRank.gs_PBMsgInfo == null) {
				HeroicRank.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// set message info
				HeroicRank.gs_PBMsgInfo.tpCreateMsg = typeof(HeroicRank);
				HeroicRank.gs_PBMsgInfo.strMsgName = "HeroicRank";
				HeroicRank.gs_PBMsgInfo.strPkgName = "PackHeroic";
				// add fields
				PBBase.CPBFieldInfo fldInfo;
				fldInfo = new PBBase.CPBFieldInfo(1, "rank", false, false, null, typeof(int), 12, false, false);
				HeroicRank.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, "cid", false, false, null, typeof(int), 12, false, false);
				HeroicRank.gs_PBMsgInfo.AddFldInfo(fldInfo);
				// nick is registered with the fourth argument false, yet as a string its property
				// still returns null when never set.
				fldInfo = new PBBase.CPBFieldInfo(3, "nick", false, false, null, typeof(string), 20, false, false);
				HeroicRank.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(4, "prof", false, false, null, typeof(byte), 14, false, false);
				HeroicRank.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(5, "gang_id", false, true, null, typeof(int), 12, false, false);
				HeroicRank.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(6, "gang_title", false, true, null, typeof(string), 20, false, false);
				HeroicRank.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(7, "gang_badge_id", false, true, null, typeof(int), 12, false, false);
				HeroicRank.gs_PBMsgInfo.AddFldInfo(fldInfo);
				// This is the only field in this class with the third argument true and the only
				// one given nested message info, because its values are HeroicInfo objects held in
				// a List.
				fldInfo = new PBBase.CPBFieldInfo(8, "cur_gates", true, true, HeroicInfo.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<HeroicInfo>), 21, false, false);
				HeroicRank.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(9, "max_gate", false, false, null, typeof(int), 12, false, false);
				HeroicRank.gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(10, "compare_pre", false, false, null, typeof(int), 12, false, false);
				HeroicRank.gs_PBMsgInfo.AddFldInfo(fldInfo);
				// This runs after all ten AddFldInfo calls; the static field was assigned at the
				// start, so the cached object is the one finished here.
				HeroicRank.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return HeroicRank.gs_PBMsgInfo;
		}
	}
}
