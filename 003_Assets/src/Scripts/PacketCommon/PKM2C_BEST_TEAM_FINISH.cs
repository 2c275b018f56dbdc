/*
 * Describes and holds a three-level result message. PKM2C_BEST_TEAM_FINISH carries a list of
 * js_result_info camps plus top_n and round, and each js_result_info carries a list of
 * js_result_member_info members. Each class's GetPBMsgInfo builds its descriptor on the first
 * call, stores it in a static field and returns that object afterwards. Building an outer
 * descriptor calls the inner type's GetPBMsgInfo, so the first request on PKM2C_BEST_TEAM_FINISH
 * builds all three. Every value-typed getter except head_id reads Nullable.Value, so it throws
 * InvalidOperationException until its field has been set.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackBestTeam
{
	/// <summary>
	/// One member's entry, stored in js_result_info.members.
	/// </summary>
	public class js_result_member_info : PBBase.IPBData
	{
		static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public js_result_member_info()
		{
			this.OnInit();
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The descriptor is built only while the static field is null; later calls skip this
			// block and return the cached object.
			bool flag = gs_PBMsgInfo == null;
			if (flag)
			{
				CPBFieldInfo info;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(js_result_member_info);
				gs_PBMsgInfo.strMsgName = "js_result_member_info";
				gs_PBMsgInfo.strPkgName = "com.tencent.wstt.gt.packet.packetdefine";

				// The arguments are the field number, the name, two flags, the nested descriptor
				// (null for scalars), the CLR type, the PBMSG_DATATYPE code and two more flags.
				info = new CPBFieldInfo(
					1,
					"gcid",
					false,
					false,
					null,
					typeof(System.Int64),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				info = new CPBFieldInfo(
					2,
					"nick",
					false,
					false,
					null,
					typeof(string),
					(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				info = new CPBFieldInfo(
					4,
					"kill_num",
					false,
					false,
					null,
					typeof(System.Int64),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT64,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				info = new CPBFieldInfo(
					5,
					"is_entry",
					false,
					false,
					null,
					typeof(bool),
					(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				info = new CPBFieldInfo(
					6,
					"prof",
					false,
					false,
					null,
					typeof(System.Int32),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				info = new CPBFieldInfo(
					7,
					"gender",
					false,
					false,
					null,
					typeof(System.Int32),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				// head_id is the only scalar here whose fourth argument is true, and it is also
				// the only one whose property returns int? instead of reading .Value.
				info = new CPBFieldInfo(
					8,
					"head_id",
					false,
					true,
					null,
					typeof(System.Int32),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				// This is called once, after every field has been added with AddFldInfo.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		/// <summary>
		/// This stays null until it is assigned, so reading gcid before that throws rather than
		/// yielding 0; kill_num, is_entry, prof and gender behave the same way.
		/// </summary>
		private System.Int64? _gcid = null;
		public System.Int64 gcid
		{
		  get { return _gcid.Value; }
		  set { _gcid = value; }
		}

		/// <summary>
		/// A reference type, so nick is simply null until it is set and is returned unchanged.
		/// </summary>
		private string _nick = null;
		public string nick
		{
		  get { return _nick; }
		  set { _nick = value; }
		}

		private System.Int64? _kill_num = null;
		public System.Int64 kill_num
		{
		  get { return _kill_num.Value; }
		  set { _kill_num = value; }
		}

		private System.Boolean? _is_entry = null;
		public System.Boolean is_entry
		{
		  get { return _is_entry.Value; }
		  set { _is_entry = value; }
		}

		private System.Int32? _prof = null;
		public System.Int32 prof
		{
		  get { return _prof.Value; }
		  set { _prof = value; }
		}

		private System.Int32? _gender = null;
		public System.Int32 gender
		{
		  get { return _gender.Value; }
		  set { _gender = value; }
		}

		/// <summary>
		/// Unlike the scalars above, head_id may stay null without the getter throwing, so callers
		/// should check HasValue before using it.
		/// </summary>
		private System.Int32? _head_id = null;
		public System.Int32? head_id
		{
		  get { return _head_id; }
		  set { _head_id = value; }
		}
	}

	/// <summary>
	/// One camp's result: zhenying, team_id, title, is_win and the list of its members.
	/// </summary>
	public class js_result_info : PBBase.IPBData
	{
		static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public js_result_info()
		{
			this.OnInit();
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = gs_PBMsgInfo == null;
			if (flag)
			{
				CPBFieldInfo info;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(js_result_info);
				gs_PBMsgInfo.strMsgName = "js_result_info";
				gs_PBMsgInfo.strPkgName = "com.tencent.wstt.gt.packet.packetdefine";

				info = new CPBFieldInfo(
					1,
					"zhenying",
					false,
					false,
					null,
					typeof(System.Int32),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				// A nested list field: it passes js_result_member_info's descriptor, which this
				// call creates if it does not exist yet, together with the List type that holds
				// the entries.
				info = new CPBFieldInfo(
					2,
					"members",
					true,
					true,
					js_result_member_info.GetPBMsgInfo(),
					typeof(List<js_result_member_info>),
					(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				info = new CPBFieldInfo(
					3,
					"title",
					false,
					false,
					null,
					typeof(string),
					(int)PBBase.PBMSG_DATATYPE.PBDT_STRING,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				info = new CPBFieldInfo(
					4,
					"team_id",
					false,
					false,
					null,
					typeof(System.Int32),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				info = new CPBFieldInfo(
					5,
					"is_win",
					false,
					false,
					null,
					typeof(bool),
					(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		private System.Int32? _zhenying = null;
		public System.Int32 zhenying
		{
		  get { return _zhenying.Value; }
		  set { _zhenying = value; }
		}

		/// <summary>
		/// This is null until it is assigned, so an unset list differs from an empty one; readers
		/// must check for null before iterating.
		/// </summary>
		private System.Collections.Generic.List<js_result_member_info> _members = null;
		public System.Collections.Generic.List<js_result_member_info> members
		{
		  get { return _members; }
		  set { _members = value; }
		}

		private string _title = null;
		public string title
		{
		  get { return _title; }
		  set { _title = value; }
		}

		private System.Int32? _team_id = null;
		public System.Int32 team_id
		{
		  get { return _team_id.Value; }
		  set { _team_id = value; }
		}

		private System.Boolean? _is_win = null;
		public System.Boolean is_win
		{
		  get { return _is_win.Value; }
		  set { _is_win = value; }
		}
	}

	/// <summary>
	/// The top-level message; camps holds one js_result_info per camp.
	/// </summary>
	public class PKM2C_BEST_TEAM_FINISH : PBBase.IPBData
	{
		static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public PKM2C_BEST_TEAM_FINISH()
		{
			this.OnInit();
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = gs_PBMsgInfo == null;
			if (flag)
			{
				CPBFieldInfo info;
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_BEST_TEAM_FINISH);
				gs_PBMsgInfo.strMsgName = "PKM2C_BEST_TEAM_FINISH";
				gs_PBMsgInfo.strPkgName = "com.tencent.wstt.gt.packet.packetdefine";

				// This follows the same argument layout as js_result_info's members field, one
				// level up, with js_result_info's descriptor as the nested one.
				info = new CPBFieldInfo(
					1,
					"camps",
					true,
					true,
					js_result_info.GetPBMsgInfo(),
					typeof(List<js_result_info>),
					(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				info = new CPBFieldInfo(
					2,
					"top_n",
					false,
					false,
					null,
					typeof(System.Int32),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				info = new CPBFieldInfo(
					3,
					"round",
					false,
					false,
					null,
					typeof(System.Int32),
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,
					false,
					false
				);
				gs_PBMsgInfo.AddFldInfo(info);

				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}

		/// <summary>
		/// This is null until it is assigned; check it before iterating the camps.
		/// </summary>
		private System.Collections.Generic.List<js_result_info> _camps = null;
		public System.Collections.Generic.List<js_result_info> camps
		{
		  get { return _camps; }
		  set { _camps = value; }
		}

		/// <summary>
		/// Both top_n and round read .Value, so each must be set before it is read.
		/// </summary>
		private System.Int32? _top_n = null;
		public System.Int32 top_n
		{
		  get { return _top_n.Value; }
		  set { _top_n = value; }
		}

		private System.Int32? _round = null;
		public System.Int32 round
		{
		  get { return _round.Value; }
		  set { _round = value; }
		}
	}
}
