/*
 * Declares message classes for a team feature: a team detail record plus request and response
 * pairs for fetching the caller's own team, another team by id, and a team list. Each class builds
 * its field schema the first time GetPBMsgInfo is called and keeps it in a static CPBMessageInfo.
 * Each field gets a number, a name matching its property, a CLR type and a wire datatype, and the
 * fields are closed off with AddFldInfoFinished. A message field passes the nested type's
 * GetPBMsgInfo result, so that schema is built before the outer one. Properties wrap nullable
 * backing fields, so unset fields stay null until assigned.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
	public class team_detail_info : IPBData
	{
		/// <summary>
		/// Builds the schema on the first call and caches it in gs_PBMsgInfo, so later calls return
		/// the same instance. Fields are registered in number order 1 to 11, which differs from the
		/// order the properties are declared in.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "team_detail_info";
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.tpCreateMsg = typeof(team_detail_info);
				CPBFieldInfo fldInfo;
				fldInfo = new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(2, "title", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(3, "cpt_nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(4, "member_num", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(5, "total_fc", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// level_key, members and top_n are the only fields in this message whose fourth
				// CPBFieldInfo argument is true.
				fldInfo = new CPBFieldInfo(6, "level_key", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// members is the only field here whose first flag is true and whose type is a
				// List. It passes team_member's schema, which is built at this point if it does
				// not exist yet.
				fldInfo = new CPBFieldInfo(7, "members", true, true, team_member.GetPBMsgInfo(), typeof(List<team_member>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(8, "top_n", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(9, "is_stop", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(10, "sort_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				fldInfo = new CPBFieldInfo(11, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				// Runs once, after every field of this message has been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}


		/// <summary>
		/// Reads _id with .Value, so reading id before it is set throws InvalidOperationException.
		/// total_fc, is_stop and sort_id behave the same way.
		/// </summary>
		public int id
		{
			get
			{
				return _id.Value;
			}
			set
			{
				_id = value;
			}
		}
		public string title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}
		public string cpt_nick
		{
			get
			{
				return _cpt_nick;
			}
			set
			{
				_cpt_nick = value;
			}
		}
		public string member_num
		{
			get
			{
				return _member_num;
			}
			set
			{
				_member_num = value;
			}
		}
		public int total_fc
		{
			get
			{
				return _total_fc.Value;
			}
			set
			{
				_total_fc = value;
			}
		}
		/// <summary>
		/// Exposes the nullable value directly, so callers can tell an unset score (null) from a
		/// score of 0. level_key works the same way.
		/// </summary>
		public int? score
		{
			get
			{
				return _score;
			}
			set
			{
				_score = value;
			}
		}
		public List<team_member> members
		{
			get
			{
				return _members;
			}
			set
			{
				_members = value;
			}
		}
		public int? level_key
		{
			get
			{
				return _level_key;
			}
			set
			{
				_level_key = value;
			}
		}
		public int top_n
		{
			get
			{
				// Unlike id, an unset top_n reads as 0 instead of throwing. For example, a message
				// without field 8 gives top_n == 0.
				return _top_n.GetValueOrDefault();
			}
			set
			{
				_top_n = value;
			}
		}
		public int is_stop
		{
			get
			{
				return _is_stop.Value;
			}
			set
			{
				_is_stop = value;
			}
		}
		public int sort_id
		{
			get
			{
				return _sort_id.Value;
			}
			set
			{
				_sort_id = value;
			}
		}
		/// <summary>
		/// Shared by all instances of this class. It stays null until the first GetPBMsgInfo call.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _id;
		private string _title;
		private string _cpt_nick;
		private string _member_num;
		private int? _total_fc;
		private int? _score;
		private List<team_member> _members;
		private int? _level_key;
		private int? _top_n;
		private int? _is_stop;
		private int? _sort_id;
		public team_detail_info()
		{
		}
	}

	/// <summary>
	/// Request with a single string field, unique_key, as field 1.
	/// </summary>
	public class C2PKB_BEST_TEAM_GET_MY_TEAM_INFO : IPBData
	{
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2PKB_BEST_TEAM_GET_MY_TEAM_INFO";
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_GET_MY_TEAM_INFO);
				CPBFieldInfo fldInfo;
				fldInfo = new CPBFieldInfo(1, "unique_key", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}


		public string unique_key
		{
			get
			{
				return _unique_key;
			}
			set
			{
				_unique_key = value;
			}
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		private string _unique_key;
		public C2PKB_BEST_TEAM_GET_MY_TEAM_INFO()
		{
		}
	}

	/// <summary>
	/// Response that wraps one team_detail_info as field 1.
	/// </summary>
	public class PKB2C_BEST_TEAM_GET_MY_TEAM_INFO : IPBData
	{
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_GET_MY_TEAM_INFO";
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_GET_MY_TEAM_INFO);
				CPBFieldInfo fldInfo;
				// The fourth argument is true here but false for the same team_info field in
				// PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO. Keep this difference in mind when editing
				// either message.
				fldInfo = new CPBFieldInfo(1, "team_info", false, true, team_detail_info.GetPBMsgInfo(), typeof(team_detail_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}


		public team_detail_info team_info
		{
			get
			{
				return _team_info;
			}
			set
			{
				_team_info = value;
			}
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		private team_detail_info _team_info;
		public PKB2C_BEST_TEAM_GET_MY_TEAM_INFO()
		{
		}
	}

	/// <summary>
	/// Request that selects a team by its integer team_id.
	/// </summary>
	public class C2PKB_BEST_TEAM_GET_OTHER_TEAM_INFO : IPBData
	{
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2PKB_BEST_TEAM_GET_OTHER_TEAM_INFO";
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_GET_OTHER_TEAM_INFO);
				CPBFieldInfo fldInfo;
				fldInfo = new CPBFieldInfo(1, "team_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}


		/// <summary>
		/// Uses .Value, so reading team_id before assigning it throws InvalidOperationException.
		/// </summary>
		public int team_id
		{
			get
			{
				return _team_id.Value;
			}
			set
			{
				_team_id = value;
			}
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		private int? _team_id;
		public C2PKB_BEST_TEAM_GET_OTHER_TEAM_INFO()
		{
		}
	}

	/// <summary>
	/// Response shaped like PKB2C_BEST_TEAM_GET_MY_TEAM_INFO, with the same nested team_detail_info
	/// schema instance as field 1.
	/// </summary>
	public class PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO : IPBData
	{
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO";
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO);
				CPBFieldInfo fldInfo;
				// Calls team_detail_info.GetPBMsgInfo, which returns the cached schema if another
				// message has already built it.
				fldInfo = new CPBFieldInfo(1, "team_info", false, false, team_detail_info.GetPBMsgInfo(), typeof(team_detail_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(fldInfo);
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}


		public team_detail_info team_info
		{
			get
			{
				return _team_info;
			}
			set
			{
				_team_info = value;
			}
		}
		private static CPBMessageInfo gs_PBMsgInfo;
		private team_detail_info _team_info;
		public PKB2C_BEST_TEAM_GET_OTHER_TEAM_INFO()
		{
		}
	}

	/// <summary>
	/// Request with no fields; the message name alone identifies it.
	/// </summary>
	public class C2PKB_BEST_TEAM_GET_TEAM_LIST_BM : IPBData
	{
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2PKB_BEST_TEAM_GET_TEAM_LIST_BM";
				gs_PBMsgInfo.strPkgName = "PackBestTeam";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_GET_TEAM_LIST_BM);
				// Called even though no fields were added, so this schema goes through the same
				// finishing step as the others.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}


		private static CPBMessageInfo gs_PBMsgInfo;
		public C2PKB_BEST_TEAM_GET_TEAM_LIST_BM()
		{
		}
	}
}
