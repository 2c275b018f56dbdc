/*
 * Describes a team summary message of seven fields: an id, two strings and four further ints.
 * GetPBMsgInfo fills a static CPBMessageInfo on the first call. It adds the fields in number order
 * 1 to 7 with the CLR type of each property, closes the list with AddFldInfoFinished and reuses
 * the result afterwards. Each int is stored as int?, so an unset field stays null, while the
 * strings are held as plain references.
 */
using UnityEngine;
using PBBase;

namespace PackBestTeam
{
	public  class team_base_info : IPBData
	{
		static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Every int property here reads .Value. For example, new team_base_info().id throws
		/// InvalidOperationException, while after id = 5 it returns 5.
		/// </summary>
		int? _id;
		/// <summary>
		/// String fields need no wrapper; title and cpt_nick are null until assigned.
		/// </summary>
		string _title;
		string _cpt_nick;
		int? _member_num;
		int? _total_fc;
		int? _is_code;
		int? _sort_id;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public team_base_info() { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt (); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			// Lazy build: only the first call enters this block, and every later call returns the
			// cached instance.
			if (gs_PBMsgInfo == null) {
				gs_PBMsgInfo = new CPBMessageInfo ();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (26602);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (27912);
				gs_PBMsgInfo.tpCreateMsg = typeof(team_base_info);
				// Field numbers follow the property order: 1 id, 2 title, 3 cpt_nick, 4
				// member_num, 5 total_fc, 6 is_code, 7 sort_id. Each field passes that property's
				// type.
				CPBFieldInfo tmpFldInfo = new CPBFieldInfo (1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (13122), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				// The string fields take no nested descriptor and use the same false flags as the
				// int fields.
				tmpFldInfo = new CPBFieldInfo (2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (26554), false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo (3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (27944), false, false, null, typeof(string), 20, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo (4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (27964), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo (5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (27988), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo (6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (28008), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				tmpFldInfo = new CPBFieldInfo (7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T (20172), false, false, null, typeof(int), 12, false, false);
				gs_PBMsgInfo.AddFldInfo (tmpFldInfo);
				// Comes after the last AddFldInfo; every descriptor in these files ends its field
				// list this way.
				gs_PBMsgInfo.AddFldInfoFinished ();
			}
			return gs_PBMsgInfo;
		}
		public int id {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _id.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _id = value; }
		}
		public string title {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _title; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _title = value; }
		}
		public string cpt_nick {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _cpt_nick; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _cpt_nick = value; }
		}
		/// <summary>
		/// member_num, total_fc, is_code and sort_id behave like id: reading one before it is set
		/// throws.
		/// </summary>
		public int member_num {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _member_num.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _member_num = value; }
		}
		public int total_fc {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _total_fc.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _total_fc = value; }
		}
		public int is_code {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _is_code.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _is_code = value; }
		}
		public int sort_id {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _sort_id.Value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _sort_id = value; }
		}
	}
}
