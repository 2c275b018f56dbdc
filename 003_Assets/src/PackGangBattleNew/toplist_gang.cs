/*
 * Declares four message types for the PackGangBattleNew package, each pairing private nullable
 * backing fields with public properties and a static GetPBMsgInfo that describes its fields to
 * PBBase. GetPBMsgInfo builds a CPBMessageInfo once per class on its first call. It records the
 * class type, package and message name, adds one CPBFieldInfo per field numbered from 1, then
 * calls AddFldInfoFinished, and later calls return the cached object. toplist_gang nests a list of
 * toplist_gang_member and B2C_NEW_GANG_BETTLE_TOPLIST_LOCAL nests a list of toplist_gang, so
 * building an outer descriptor first builds the inner ones. The two C2B classes carry only an
 * update_time value.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGangBattleNew{
	//消息结构申明
	public class toplist_gang :IPBData
	{
		/// <summary>
		/// Cached descriptor shared by all instances; it stays null until the first GetPBMsgInfo
		/// call fills it.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		private string _gang_title;
		/// <summary>
		/// Scalar backing fields are nullable so an unset value can be told apart from zero; each
		/// property getter decides whether that difference reaches the caller.
		/// </summary>
		private int? _score;
		private int? _rank;
		/// <summary>
		/// Starts as an empty list, so callers can add members without a null check; the setter can
		/// still replace it with any list, including null.
		/// </summary>
		private List<toplist_gang_member> _members= new List<toplist_gang_member>();
		private int? _gang_id;
		private int? _fight_capacity;
		private int? _type;
		private int? _badge_id;
		private string _captain_nick;
		private int? _captain_prof;

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The null check builds the descriptor only once; every later call returns the same
			// object with its fields already added.
			if(null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg  = typeof(toplist_gang);
				gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
				gs_PBMsgInfo.strMsgName = "toplist_gang";

				PBBase.CPBFieldInfo stTmpFldInfo ;
				// Arguments give the field number, its name as it stands, four boolean flags
				// around the nested descriptor (null for scalars), the CLR type and the PBBase
				// data type; numbers run 1 to 10 in declaration order and match the property names
				// below.
				stTmpFldInfo = new PBBase.CPBFieldInfo(1, "gang_title", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(2, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(3, "rank", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				// Calls toplist_gang_member.GetPBMsgInfo so the element descriptor exists before
				// this field is added; in this class both leading flags are true only for this
				// list field.
				stTmpFldInfo = new PBBase.CPBFieldInfo(4, "members", true, true, toplist_gang_member.GetPBMsgInfo(), typeof(List<toplist_gang_member>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(5, "gang_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(6, "fight_capacity", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(7, "type", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(8, "badge_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(9, "captain_nick", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(10, "captain_prof", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				// Runs once after the last AddFldInfo, so any new field must be added above this
				// call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public string gang_title
		{
			get { return _gang_title; }
			set { _gang_title = value; }
		}

		public int score
		{
			// Reads through .Value, so getting score before it has been set throws
			// InvalidOperationException; rank behaves the same way.
			get { return _score .Value; }
			set { _score = value; }
		}

		public int rank
		{
			get { return _rank .Value; }
			set { _rank = value; }
		}

		public List<toplist_gang_member> members
		{
			get { return _members; }
			set { _members = value; }
		}

		/// <summary>
		/// Unlike score and rank, this property and the ones after it pass the nullable value
		/// through, so callers compare with null or check HasValue before use.
		/// </summary>
		public int? gang_id
		{
			get { return _gang_id; }
			set { _gang_id = value; }
		}

		public int? fight_capacity
		{
			get { return _fight_capacity; }
			set { _fight_capacity = value; }
		}

		public int? type
		{
			get { return _type; }
			set { _type = value; }
		}

		public int? badge_id
		{
			get { return _badge_id; }
			set { _badge_id = value; }
		}

		public string captain_nick
		{
			get { return _captain_nick; }
			set { _captain_nick = value; }
		}

		public int? captain_prof
		{
			get { return _captain_prof; }
			set { _captain_prof = value; }
		}
	}


//消息结构申明
	public class C2B_NEW_GANG_BETTLE_TOPLIST_LOCAL :IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// The only field of this message; its property unwraps with .Value, so it must be set
		/// before it is read.
		/// </summary>
		private uint? _update_time;

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg  = typeof(C2B_NEW_GANG_BETTLE_TOPLIST_LOCAL);
				gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
				gs_PBMsgInfo.strMsgName = "C2B_NEW_GANG_BETTLE_TOPLIST_LOCAL";

				PBBase.CPBFieldInfo stTmpFldInfo ;
				// Registered as an unsigned 32-bit value to match the uint backing field.
				stTmpFldInfo = new PBBase.CPBFieldInfo(1, "update_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public uint update_time
		{
			get { return _update_time .Value; }
			set { _update_time = value; }
		}
	}


//消息结构申明
	public class B2C_NEW_GANG_BETTLE_TOPLIST_LOCAL :IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Empty by default, so a reply with no entries still gives a usable list.
		/// </summary>
		private List<toplist_gang> _toplist= new List<toplist_gang>();
		private uint? _update_time;
		private int? _score;
		private int? _local_rank;
		private int? _pk_rank;
		private int? _saiji_year;
		private int? _saiji_num;

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg  = typeof(B2C_NEW_GANG_BETTLE_TOPLIST_LOCAL);
				gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
				gs_PBMsgInfo.strMsgName = "B2C_NEW_GANG_BETTLE_TOPLIST_LOCAL";

				PBBase.CPBFieldInfo stTmpFldInfo ;
				// Pulls in toplist_gang's descriptor, which in turn builds toplist_gang_member's,
				// so one call here prepares all three.
				stTmpFldInfo = new PBBase.CPBFieldInfo(1, "toplist", true, true, toplist_gang.GetPBMsgInfo(), typeof(List<toplist_gang>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(2, "update_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(3, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(4, "local_rank", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(5, "pk_rank", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(6, "saiji_year", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				stTmpFldInfo = new PBBase.CPBFieldInfo(7, "saiji_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public List<toplist_gang> toplist
		{
			get { return _toplist; }
			set { _toplist = value; }
		}

		public uint update_time
		{
			// Like update_time, the score, local_rank, pk_rank, saiji_year and saiji_num
			// properties all unwrap with .Value and throw InvalidOperationException if read while
			// unset.
			get { return _update_time .Value; }
			set { _update_time = value; }
		}

		public int score
		{
			get { return _score .Value; }
			set { _score = value; }
		}

		public int local_rank
		{
			get { return _local_rank .Value; }
			set { _local_rank = value; }
		}

		public int pk_rank
		{
			get { return _pk_rank .Value; }
			set { _pk_rank = value; }
		}

		public int saiji_year
		{
			get { return _saiji_year .Value; }
			set { _saiji_year = value; }
		}

		public int saiji_num
		{
			get { return _saiji_num .Value; }
			set { _saiji_num = value; }
		}
	}


//消息结构申明
	public class C2B_NEW_GANG_BATTLE_TOPLIST_PK :IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Same shape as C2B_NEW_GANG_BETTLE_TOPLIST_LOCAL: one uint field numbered 1, registered
		/// as PBDT_UINT32.
		/// </summary>
		private uint? _update_time;

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if(null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg  = typeof(C2B_NEW_GANG_BATTLE_TOPLIST_PK);
				gs_PBMsgInfo.strPkgName = "PackGangBattleNew";
				gs_PBMsgInfo.strMsgName = "C2B_NEW_GANG_BATTLE_TOPLIST_PK";

				PBBase.CPBFieldInfo stTmpFldInfo ;
				stTmpFldInfo = new PBBase.CPBFieldInfo(1, "update_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(stTmpFldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		public uint update_time
		{
			get { return _update_time .Value; }
			set { _update_time = value; }
		}
	}
}
