/*
 * Declares two message classes for the PackShenBeiWar package, each with a lazily cached,
 * per-class CPBMessageInfo that names the message and lists its numbered fields for the PBBase
 * library. PKM2C_SHENBEIWAR_END_RANKS carries two int ids and three lists whose element metadata
 * comes from ShenBeiWarEndInfo and ShenBeiZhenYinScore, so building its metadata first builds
 * theirs. PKM2C_SHENBEIWAR_SHENBEI_GETSCORE wraps one PackLinwei.pos message.
 */
using System;
using System.Collections.Generic;

using pbc = global::PBBase;
namespace PackShenBeiWar
{
	//====== PKM2C_SHENBEIWAR_END_RANKS ======
	public class PKM2C_SHENBEIWAR_END_RANKS : pbc::IPBData
	{
		/// <summary>
		/// Shared by all instances of this class; stays null until the first GetPBMsgInfo call,
		/// then holds the one metadata object returned from then on.
		/// </summary>
		static pbc::CPBMessageInfo gs_PBMsgInfo;
		public static pbc::CPBMessageInfo GetPBMsgInfo()
		{
			// Builds the metadata only once, and AddFldInfoFinished is called only after every
			// field has been added.
			if (gs_PBMsgInfo == null)
			{
			  gs_PBMsgInfo = new pbc::CPBMessageInfo();
			  gs_PBMsgInfo.strMsgName = "PKM2C_SHENBEIWAR_END_RANKS";
			  gs_PBMsgInfo.strPkgName = "PackShenBeiWar";

			  gs_PBMsgInfo.tpCreateMsg = typeof(global::PackShenBeiWar.PKM2C_SHENBEIWAR_END_RANKS);
			  {
				var fldInfo = new pbc::CPBFieldInfo(1, "win_zhenyin_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  {
				var fldInfo = new pbc::CPBFieldInfo(2, "lose_zhenyin_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  {
				// Repeated message field at tag 3: calling ShenBeiWarEndInfo.GetPBMsgInfo() here
				// builds that class's metadata, or fetches it from its cache, while this one is
				// being built.
				var fldInfo = new pbc::CPBFieldInfo(3, "win_info", true, true, global::PackShenBeiWar.ShenBeiWarEndInfo.GetPBMsgInfo(), typeof(List<global::PackShenBeiWar.ShenBeiWarEndInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  {
				var fldInfo = new pbc::CPBFieldInfo(4, "lose_info", true, true, global::PackShenBeiWar.ShenBeiWarEndInfo.GetPBMsgInfo(), typeof(List<global::PackShenBeiWar.ShenBeiWarEndInfo>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  {
				var fldInfo = new pbc::CPBFieldInfo(5, "zhen_yin_score", true, true, global::PackShenBeiWar.ShenBeiZhenYinScore.GetPBMsgInfo(), typeof(List<global::PackShenBeiWar.ShenBeiZhenYinScore>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		/// <summary>
		/// Null until the setter runs, and the getter reads .Value, so reading win_zhenyin_id
		/// before it was ever set throws InvalidOperationException instead of returning 0.
		/// </summary>
		private int? _win_zhenyin_id = null;
		public int win_zhenyin_id
		{
		  get
		  {
				return _win_zhenyin_id.Value;
		  }
		  set { _win_zhenyin_id = value; }
		}

		private int? _lose_zhenyin_id = null;
		public int lose_zhenyin_id
		{
		  get
		  {
				return _lose_zhenyin_id.Value;
		  }
		  set { _lose_zhenyin_id = value; }
		}

		/// <summary>
		/// Unlike the int ids, the list properties return null, not an empty list, when unset.
		/// </summary>
		private List<global::PackShenBeiWar.ShenBeiWarEndInfo> _win_info = null;
		public List<global::PackShenBeiWar.ShenBeiWarEndInfo> win_info
		{
		  get
		  {
				return _win_info;
		  }
		  set { _win_info = value; }
		}

		private List<global::PackShenBeiWar.ShenBeiWarEndInfo> _lose_info = null;
		public List<global::PackShenBeiWar.ShenBeiWarEndInfo> lose_info
		{
		  get
		  {
				return _lose_info;
		  }
		  set { _lose_info = value; }
		}

		private List<global::PackShenBeiWar.ShenBeiZhenYinScore> _zhen_yin_score = null;
		public List<global::PackShenBeiWar.ShenBeiZhenYinScore> zhen_yin_score
		{
		  get
		  {
				return _zhen_yin_score;
		  }
		  set { _zhen_yin_score = value; }
		}

	}

	//====== PKM2C_SHENBEIWAR_SHENBEI_GETSCORE ======
	public class PKM2C_SHENBEIWAR_SHENBEI_GETSCORE : pbc::IPBData
	{
		static pbc::CPBMessageInfo gs_PBMsgInfo;
		public static pbc::CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
			  gs_PBMsgInfo = new pbc::CPBMessageInfo();
			  gs_PBMsgInfo.strMsgName = "PKM2C_SHENBEIWAR_SHENBEI_GETSCORE";
			  gs_PBMsgInfo.strPkgName = "PackShenBeiWar";

			  gs_PBMsgInfo.tpCreateMsg = typeof(global::PackShenBeiWar.PKM2C_SHENBEIWAR_SHENBEI_GETSCORE);
			  {
				// Single nested message at tag 1, whose metadata comes from the PackLinwei package
				// rather than this one.
				var fldInfo = new pbc::CPBFieldInfo(1, "pos", false, false, global::PackLinwei.pos.GetPBMsgInfo(), typeof(global::PackLinwei.pos), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
			  }

			  gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		private global::PackLinwei.pos _pos = null;
		public global::PackLinwei.pos pos
		{
		  get
		  {
				return _pos;
		  }
		  set { _pos = value; }
		}

	}

}
