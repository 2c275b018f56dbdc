/*
 * Describes the per-war record that B2C_GANGWAR_GLOBAL_INFO uses for its all_wars field; the
 * record holds three ints and a nullable bool. GetPBMsgInfo builds the CPBMessageInfo once,
 * registering war_id, cur_score, total_score and pass_all in that order. It then calls
 * AddFldInfoFinished and caches the result. The outer message's metadata calls this method, so
 * both share this one cached instance.
 */
using PBBase;

#pragma warning disable 1591

namespace PackGangWar
{
	public class GangWarGlobal : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public GangWarGlobal()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "GangWarGlobal";
				gs_PBMsgInfo.strPkgName = "GangWar";
				gs_PBMsgInfo.tpCreateMsg = typeof(GangWarGlobal);
				PBBase.CPBFieldInfo fldInfo = null;
				fldInfo = new PBBase.CPBFieldInfo(1, "war_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(2, "cur_score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new PBBase.CPBFieldInfo(3, "total_score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Unlike the three ints, pass_all is exposed as bool? and reads as null until it
				// is assigned.
				fldInfo = new PBBase.CPBFieldInfo(4, "pass_all", false, true, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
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
			// Each int getter reads .Value on an int? that starts null, so reading war_id,
			// cur_score or total_score before setting it throws InvalidOperationException.
			get { return this._war_id.Value; }
			set { this._war_id = value; }
		}
		private int? _war_id = null;
		public int cur_score
		{
			get { return this._cur_score.Value; }
			set { this._cur_score = value; }
		}
		private int? _cur_score = null;
		public int total_score
		{
			get { return this._total_score.Value; }
			set { this._total_score = value; }
		}
		private int? _total_score = null;
		public bool? pass_all
		{
			get { return this._pass_all; }
			set { this._pass_all = value; }
		}
		private bool? _pass_all = null;
	}
}
#pragma warning restore 1591
