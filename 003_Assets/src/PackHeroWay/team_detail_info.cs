/*
 * Holds one team's detail record as plain properties over private backing fields, and describes
 * its wire layout through a lazily built, shared CPBMessageInfo. That descriptor lists eight
 * numbered fields in backing-field order and embeds team_member's descriptor for the members list,
 * so the first call here builds both.
 */
using System.Collections.Generic;
using JLSGUbWRWlHBPFk832;
using PackHeroWay;
using PBBase;
namespace PackHeroWay
{
	public class team_detail_info : IPBData
	{
		/// <summary>
		/// Shared by all instances and null until the first GetPBMsgInfo call fills it.
		/// </summary>
		private static CPBMessageInfo gs_PBMsgInfo;
		private string _id;
		private string _title;
		private string _cpt_nick;
		private string _member_num;
		/// <summary>
		/// Value fields are nullable so an unassigned field stays null. The total_fc, score and
		/// is_start getters unwrap with .Value, which throws InvalidOperationException while the
		/// field is null.
		/// </summary>
		private int? _total_fc;
		private int? _score;
		/// <summary>
		/// Nothing here creates the list, so members stays null until a list is assigned.
		/// </summary>
		private List<team_member> _members;
		private int? _is_start;
		public string id
		{
			get
			{
				return _id;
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
		public int score
		{
			get
			{
				return _score.Value;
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
		public int is_start
		{
			get
			{
				return _is_start.Value;
			}
			set
			{
				_is_start = value;
			}
		}
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107278);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28146);
				gs_PBMsgInfo.tpCreateMsg = typeof(team_detail_info);
				// Field numbers 1 to 8 follow the backing-field order, and each entry names the
				// CLR type of its property.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(string), 20, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554), false, false, null, typeof(string), 20, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27944), false, false, null, typeof(string), 20, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27964), false, false, null, typeof(string), 20, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27988), false, false, null, typeof(int), 12, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), 12, false, false));
				// The only entry with both flags true and a nested descriptor. Calling
				// team_member.GetPBMsgInfo here also fills that type's cache.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28182), true, true, team_member.GetPBMsgInfo(), typeof(List<team_member>), 21, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(107304), false, false, null, typeof(int), 12, false, false));
				// Runs after the last AddFldInfo, so any new field entry belongs above this call.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
