/*
 * Declares plain data classes for one message package: two flat records with rank, nick and score
 * among their fields, a message with no fields, and a message holding a list plus an optional
 * integer. Each class builds a static descriptor on the first GetPBMsgInfo call and caches it for
 * every later call. The descriptor records the package and message names, the type to instantiate,
 * and an ordered field list. Values live in nullable backing fields, so an unset field stays
 * distinct from zero, while the int properties read .Value and throw InvalidOperationException
 * when nothing was assigned.
 */
using System.Collections.Generic;
using JLSGUbWRWlHBPFk832;
namespace PackFinalWar
{
	/// <summary>
	/// GetPBMsgInfo registers each of the four fields with a tag from 1 to 4, in the same order as
	/// the backing fields below.
	/// </summary>
	public class FinalWarRoleScore: PBBase.IPBData
	{
		/// <summary>
		/// Shared by all instances; it stays null until GetPBMsgInfo first runs, and after that the
		/// same object is returned.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _rank;
		private string _nick;
		private int? _score;
		private int? _aoi_id;
		/// <summary>
		/// The null check guards the whole build, so each field is added once and
		/// AddFldInfoFinished runs only after the last AddFldInfo.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo ()
		{
			if (FinalWarRoleScore.gs_PBMsgInfo == null)
			{
				FinalWarRoleScore.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				FinalWarRoleScore.gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(74980);
				FinalWarRoleScore.gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75178);
				FinalWarRoleScore.gs_PBMsgInfo.tpCreateMsg = typeof(FinalWarRoleScore);
				// Arguments are the tag, the name returned by AiVF0Wc6T, two flags left false, no
				// nested descriptor, the CLR type and a numeric code; across this file int fields
				// use 12 and string fields use 20.
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), false, false, null, typeof(int), 12, false, false);
				FinalWarRoleScore.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), false, false, null, typeof(string), 20, false, false);
				FinalWarRoleScore.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), 12, false, false);
				FinalWarRoleScore.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18550), false, false, null, typeof(int), 12, false, false);
				FinalWarRoleScore.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				FinalWarRoleScore.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return FinalWarRoleScore.gs_PBMsgInfo;
		}
		public int rank
		{
			get
			{
				// Reading before any assignment throws InvalidOperationException because _rank is
				// still null; score and aoi_id behave the same way.
				return this._rank.Value;
			}
			set
			{
				this._rank = new int?(value);
			}
		}
		/// <summary>
		/// Unlike the int properties, this returns null instead of throwing when the value was
		/// never set.
		/// </summary>
		public string nick
		{
			get
			{
				return this._nick;
			}
			set
			{
				this._nick = value;
			}
		}
		public int score
		{
			get
			{
				return this._score.Value;
			}
			set
			{
				this._score = new int?(value);
			}
		}
		public int aoi_id
		{
			get
			{
				return this._aoi_id.Value;
			}
			set
			{
				this._aoi_id = new int?(value);
			}
		}
		public FinalWarRoleScore()
		{
			
		}
	}
	/// <summary>
	/// Same pattern as FinalWarRoleScore but with thirteen tagged fields; tags 1, 3 and 4 pass the
	/// same AiVF0Wc6T arguments (15158, 18962, 15020) that FinalWarRoleScore uses for its rank,
	/// nick and score.
	/// </summary>
	public class FinalWarEndRankInfo: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private int? _rank;
		private int? _prof;
		private string _nick;
		private int? _score;
		private int? _killedtotal;
		private int? _killcommon;
		private int? _killgod;
		private int? _killhuangguang;
		private int? _continuekill;
		private string _gangname;
		private int? _badge_id;
		private int? _viplv;
		private ulong? _gcid;
		/// <summary>
		/// Registers tags 1 through 13 in the same order as the backing fields above, then calls
		/// AddFldInfoFinished once at the end.
		/// </summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo ()
		{
			if (FinalWarEndRankInfo.gs_PBMsgInfo == null)
			{
				FinalWarEndRankInfo.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				FinalWarEndRankInfo.gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(74980);
				FinalWarEndRankInfo.gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75216);
				FinalWarEndRankInfo.gs_PBMsgInfo.tpCreateMsg = typeof(FinalWarEndRankInfo);
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15158), false, false, null, typeof(int), 12, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22938), false, false, null, typeof(int), 12, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18962), false, false, null, typeof(string), 20, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(4, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), 12, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(5, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75258), false, false, null, typeof(int), 12, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(6, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75104), false, false, null, typeof(int), 12, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(7, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75128), false, false, null, typeof(int), 12, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(8, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75146), false, false, null, typeof(int), 12, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(9, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75284), false, false, null, typeof(int), 12, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(10, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75070), false, false, null, typeof(string), 20, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(11, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(18920), false, false, null, typeof(int), 12, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				fieldInfo = new PBBase.CPBFieldInfo(12, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75090), false, false, null, typeof(int), 12, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// gcid is the only ulong field in the file, and it is registered with code 19
				// instead of the 12 used for int fields.
				fieldInfo = new PBBase.CPBFieldInfo(13, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22122), false, false, null, typeof(ulong), 19, false, false);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				FinalWarEndRankInfo.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return FinalWarEndRankInfo.gs_PBMsgInfo;
		}
		public int rank
		{
			get
			{
				return this._rank.Value;
			}
			set
			{
				this._rank = new int?(value);
			}
		}
		public int prof
		{
			get
			{
				return this._prof.Value;
			}
			set
			{
				this._prof = new int?(value);
			}
		}
		public string nick
		{
			get
			{
				return this._nick;
			}
			set
			{
				this._nick = value;
			}
		}
		public int score
		{
			get
			{
				return this._score.Value;
			}
			set
			{
				this._score = new int?(value);
			}
		}
		public int killedtotal
		{
			get
			{
				return this._killedtotal.Value;
			}
			set
			{
				this._killedtotal = new int?(value);
			}
		}
		public int killcommon
		{
			get
			{
				return this._killcommon.Value;
			}
			set
			{
				this._killcommon = new int?(value);
			}
		}
		public int killgod
		{
			get
			{
				return this._killgod.Value;
			}
			set
			{
				this._killgod = new int?(value);
			}
		}
		public int killhuangguang
		{
			get
			{
				return this._killhuangguang.Value;
			}
			set
			{
				this._killhuangguang = new int?(value);
			}
		}
		public int continuekill
		{
			get
			{
				return this._continuekill.Value;
			}
			set
			{
				this._continuekill = new int?(value);
			}
		}
		public string gangname
		{
			get
			{
				return this._gangname;
			}
			set
			{
				this._gangname = value;
			}
		}
		public int badge_id
		{
			get
			{
				return this._badge_id.Value;
			}
			set
			{
				this._badge_id = new int?(value);
			}
		}
		public int viplv
		{
			get
			{
				return this._viplv.Value;
			}
			set
			{
				this._viplv = new int?(value);
			}
		}
		public ulong gcid
		{
			get
			{
				// Like the int properties, this throws when _gcid was never assigned.
				return this._gcid.Value;
			}
			set
			{
				this._gcid = new ulong?(value);
			}
		}
		public FinalWarEndRankInfo()
		{
			
		}
	}
	/// <summary>
	/// Has no data fields: its descriptor holds only the names and the type, so an instance carries
	/// nothing to set.
	/// </summary>
	public class C2PKB_FINALWAR_TOP3: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public static PBBase.CPBMessageInfo GetPBMsgInfo ()
		{
			if (C2PKB_FINALWAR_TOP3.gs_PBMsgInfo == null)
			{
				C2PKB_FINALWAR_TOP3.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				C2PKB_FINALWAR_TOP3.gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(74980);
				C2PKB_FINALWAR_TOP3.gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75312);
				C2PKB_FINALWAR_TOP3.gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_FINALWAR_TOP3);
				// This call runs with no AddFldInfo before it, which keeps the same build sequence
				// as the other classes.
				C2PKB_FINALWAR_TOP3.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2PKB_FINALWAR_TOP3.gs_PBMsgInfo;
		}
		public C2PKB_FINALWAR_TOP3()
		{
			
		}
	}
	/// <summary>
	/// Both properties return their backing fields unchanged, so neither throws when unset; callers
	/// get null instead.
	/// </summary>
	public class PKB2C_FINALWAR_TOP3: PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public static PBBase.CPBMessageInfo GetPBMsgInfo ()
		{
			if (PKB2C_FINALWAR_TOP3.gs_PBMsgInfo == null)
			{
				PKB2C_FINALWAR_TOP3.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				PKB2C_FINALWAR_TOP3.gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(74980);
				PKB2C_FINALWAR_TOP3.gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75354);
				PKB2C_FINALWAR_TOP3.gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_FINALWAR_TOP3);
				// This is the only field here with both flags true and a nested descriptor. The
				// call to FinalWarRoleRank.GetPBMsgInfo() builds that type's descriptor first if
				// it is not yet cached, and the field registers a List type with code 21.
				PBBase.CPBFieldInfo fieldInfo = new PBBase.CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75396), true, true, FinalWarRoleRank.GetPBMsgInfo(), typeof(List<FinalWarRoleRank>), 21, false, false);
				PKB2C_FINALWAR_TOP3.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				// Unlike the other int fields in the file, this one has its second flag set to
				// true, and the property below exposes it as int? rather than int.
				fieldInfo = new PBBase.CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(75408), false, true, null, typeof(int), 12, false, false);
				PKB2C_FINALWAR_TOP3.gs_PBMsgInfo.AddFldInfo(fieldInfo);
				PKB2C_FINALWAR_TOP3.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return PKB2C_FINALWAR_TOP3.gs_PBMsgInfo;
		}
		/// <summary>
		/// Both fields stay null until they are assigned; nothing in the constructor creates an
		/// empty list.
		/// </summary>
		private List<FinalWarRoleRank> _top3;
		private int? _activity_time;
		public List<FinalWarRoleRank> top3
		{
			get
			{
				return this._top3;
			}
			set
			{
				this._top3 = value;
			}
		}
		/// <summary>
		/// Because this returns int? rather than unwrapping .Value, callers must check HasValue. A
		/// missing value comes back as null, not as an exception.
		/// </summary>
		public int? activity_time
		{
			get
			{
				return this._activity_time;
			}
			set
			{
				this._activity_time = value;
			}
		}
		public PKB2C_FINALWAR_TOP3()
		{
			
		}
	}
}
